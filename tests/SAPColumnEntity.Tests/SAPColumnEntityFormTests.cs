/*
 * Drives the program's main window through its controls and checks the label text, the message
 * boxes and the entity files it writes. xUnit builds a new instance for each test, so each test
 * gets a fresh form in its own empty temporary folder, which is made the current folder. Dispose
 * closes the form, restores the previous current folder and deletes the temporary one. Every
 * button press goes through ClickCreateEntities, which fills the name box, clicks, and collects
 * the text of each message box the click opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The forms share one message loop and the current folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SAPColumnEntity.Tests
{
    /// <summary>
    /// Runs the window as Program does, in a temporary current folder, with the settings of the program's App.config
    /// </summary>
    public class SAPColumnEntityFormTests : IDisposable
    {
        /// <summary>
        /// Captured when the instance is built, before the constructor changes the current folder,
        /// so Dispose can put it back.
        /// </summary>
        private readonly string startFolder = Environment.CurrentDirectory;
        /// <summary>
        /// A random name, so each test's files land in a folder that starts empty.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// Built in a field initializer, so it exists before the constructor body creates the
        /// folder and switches to it.
        /// </summary>
        private readonly SAPColumnEntityForm form = new SAPColumnEntityForm();

        public SAPColumnEntityFormTests()
        {
            Directory.CreateDirectory(folder);
            // The tests look for the Entities folder under this one, so the program's output must
            // resolve against the current folder.
            Environment.CurrentDirectory = folder;
            // Showing the form raises its Load event, which fills lblMessage before any test reads
            // it.
            form.Show();
        }

        public void Dispose()
        {
            form.Close();
            Environment.CurrentDirectory = startFolder;
            Directory.Delete(folder, true);
        }

        [Fact]
        public void LoadShowsTheConnectionSettings()
        {
            Assert.Equal("SAP Column Constant Generator", form.Text);
            // The final empty entry means the label text ends with a newline. The sapRouter value
            // is empty, and some labels are lower case with a space before the colon.
            Assert.Equal(new[] { "AppServerHost: localhost", "SystemNumber : 00", "SystemID : DEV", "user : DEVELOPER", "client : 100",
                    "language : EN", "poolSize : 5", "idleTimeout : 600", "sapRouter : ", "" },
                form.Controls["lblMessage"].Text.Split(new[] { Environment.NewLine }, StringSplitOptions.None));
        }

        [Fact]
        public void CreateEntitiesWritesTheConstantsOfEachParameterToANewFile()
        {
            // The name is typed with spaces around it, but the message shows it trimmed.
            Assert.Equal(new[] { "Entities created for" + Environment.NewLine + "BAPI_USER_GET_DETAIL" }, ClickCreateEntities(" BAPI_USER_GET_DETAIL "));
            Assert.Equal(new[]
            {
                "using System;", "using System.Collections.Generic;", "using System.Linq;", "using System.Text;",
                "namespace SAPEntities", "{", "public class BAPI_USER_GET_DETAILEntities", "{",
                "public const string USERNAME =  \"USERNAME\";",
                "public class LOGONDATAEntities", "{",
                "public const string GLTGV =  \"GLTGV\";//User valid from",
                "public const string GLTGB =  \"GLTGB\";//User valid to",
                "public const string USTYP =  \"USTYP\";//User Type",
                "public const string CLASS =  \"CLASS\";//User group",
                "}", "",
                "public class RETURNEntities", "{",
                "public const string TYPE =  \"TYPE\";//Message type: S Success, E Error, W Warning, I Info, A Abort",
                "public const string ID =  \"ID\";//Message Class",
                "public const string NUMBER =  \"NUMBER\";//Message Number",
                "public const string MESSAGE =  \"MESSAGE\";//Message Text",
                "}", "", "}", "}", ""
            }, File.ReadAllLines(Path.Combine(folder, "Entities", "SAPEntities_0.txt")));

            ClickCreateEntities("BAPI_COMPANYCODE_GETLIST");
            // A second click in the same folder writes SAPEntities_1 instead of overwriting file
            // 0, so the number counts up.
            Assert.Contains("public class COMPANYCODE_LISTEntities", File.ReadAllLines(Path.Combine(folder, "Entities", "SAPEntities_1.txt")));
        }

        [Fact]
        public void AnUnknownOrEmptyNameShowsTheErrorAndWritesNoFile()
        {
            Assert.Equal(new[] { "Function module \"BAPI_NONE\" does not exist in the repository." }, ClickCreateEntities("BAPI_NONE"));
            // Only the count of boxes is checked for an empty name, not the text.
            Assert.Single(ClickCreateEntities(""));
            // Neither an Entities folder nor any file may appear after these failures.
            Assert.Empty(Directory.GetFileSystemEntries(folder));
            // Errors leave the window open.
            Assert.True(form.Visible);
        }

        [Fact]
        public void AnEntitiesFolderThatCannotBeMadeShowsTheErrorNotSuccess()
        {
            // A file named Entities prevents a folder of that name from being created.
            File.WriteAllText(Path.Combine(folder, "Entities"), "");
            string message = Assert.Single(ClickCreateEntities("BAPI_USER_GET_DETAIL"));
            Assert.DoesNotContain("Entities created for", message);
            Assert.True(form.Visible);
        }

        /// <summary>
        /// Types the name, clicks the button and returns the text of each message box, which a timer closes
        /// </summary>
        private List<string> ClickCreateEntities(string bapiName)
        {
            List<string> messages = new List<string>();
            // Disposed once the click returns, which stops further ticks.
            using (Timer timer = new Timer { Interval = 100 })
            {
                // A Windows Forms timer ticks only through a message loop, and the modal message
                // box runs one while PerformClick is still inside the click handler.
                timer.Tick += (sender, e) =>
                {
                    // ToList takes a snapshot, because closing a box changes OpenForms during the
                    // loop.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                    {
                        // Mono's message box draws its text, which it keeps in this field.
                        messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                form.Controls["txtBAPIName"].Text = bapiName;
                ((Button)form.Controls["btnCreateEntity"]).PerformClick();
            }
            // The texts are in the order the timer found the boxes.
            return messages;
        }
    }
}
