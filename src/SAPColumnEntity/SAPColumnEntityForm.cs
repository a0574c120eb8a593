using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SAP.Middleware.Connector;
using System.Configuration;

namespace SAPColumnEntity
{
    public partial class SAPColumnEntityForm : Form
    {
        /// <summary>
        /// This is form load component
        /// </summary>
        public SAPColumnEntityForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This event is used to represent the OK button of the form
        /// This event creates the SAP entities upon the mentioned BAPI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCreateEntity_Click(object sender, EventArgs e)
        {
            try
            {               
                this.CreateSAPEntities();
            }
            catch (Exception ex)
            {
                // Any failure, including connection or unknown function errors, is reported here
                // and the form stays open.
                MessageBox.Show(ex.Message.ToString());
            }
        }

        /// <summary>
        /// This method is used to read the SAPNCO configured settings 
        /// from the configuration file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SAPColumnEntityForm_Load(object sender, EventArgs e)
        {
            try
            {
                string AppserverHost = System.Convert.ToString(ConfigurationManager.AppSettings["AppServerHost"]);
                string SysNo = System.Convert.ToString(ConfigurationManager.AppSettings["SystemNumber"]);                
                string SysID = System.Convert.ToString(ConfigurationManager.AppSettings["SystemID"]);              
                string UserID = System.Convert.ToString(ConfigurationManager.AppSettings["User"]);
                string Client = System.Convert.ToString(ConfigurationManager.AppSettings["Client"]);
                string Lang = System.Convert.ToString(ConfigurationManager.AppSettings["Language"]);
                string poolsize = System.Convert.ToString(ConfigurationManager.AppSettings["PoolSize"]);
                string timeout = System.Convert.ToString(ConfigurationManager.AppSettings["IdleTimeout"]);
                string sapRouter = System.Convert.ToString(ConfigurationManager.AppSettings["SAPRouter"]);

                // A missing config key shows as an empty value after its label.
                string SAPConnectionConfigurations = "AppServerHost: " + AppserverHost + Environment.NewLine;
                SAPConnectionConfigurations += "SystemNumber : " + SysNo + Environment.NewLine;
                SAPConnectionConfigurations += "SystemID : " + SysID + Environment.NewLine;
                SAPConnectionConfigurations += "user : " + UserID + Environment.NewLine;
                SAPConnectionConfigurations += "client : " + Client + Environment.NewLine;
                SAPConnectionConfigurations += "language : " + Lang + Environment.NewLine;
                SAPConnectionConfigurations += "poolSize : " + poolsize + Environment.NewLine;
                SAPConnectionConfigurations += "idleTimeout : " + timeout + Environment.NewLine;
                SAPConnectionConfigurations += "sapRouter : " + sapRouter + Environment.NewLine;

                // This is for display only; nothing here passes these values to the connection.
                lblMessage.Text = SAPConnectionConfigurations;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
        }

        /// <summary>
        /// This method create SAP entities for the mentioned BAPI
        /// </summary>
        protected void CreateSAPEntities()
        {
            //Create the SAP connection configurations
            RfcDestination sapDestination = this.GetConnection();
            IRfcFunction function;
            StringBuilder CreateEntities = new StringBuilder();
            //Create the common headers for the C# entity file
            CreateEntities.AppendLine("using System;");
            CreateEntities.AppendLine("using System.Collections.Generic;");
            CreateEntities.AppendLine("using System.Linq;");
            CreateEntities.AppendLine("using System.Text;");
            CreateEntities.AppendLine("namespace SAPEntities");
            CreateEntities.AppendLine("{");
            //Create the function with the specified BAPI 
            function = sapDestination.Repository.CreateFunction(txtBAPIName.Text.Trim());
            //Type's the BAPI name to file 
            CreateEntities.AppendLine("public class " + function.Metadata.Name.Replace(' ', '_') + "Entities");
            //Declare the scope of the created class
            CreateEntities.AppendLine("{");
            //Generate the entities for each parameter of the function
            foreach (IRfcParameter param in function)
            {

                // Tables and structures become nested classes with one constant per field. Any
                // other parameter gets a single line named after the parameter.
                if (param.Metadata.DataType == RfcDataType.TABLE || param.Metadata.DataType == RfcDataType.STRUCTURE)
                {
                    // The nested class is emitted inside the outer class, so constants are reached
                    // as OuterEntities.ParamEntities.FIELD.
                    CreateEntities.AppendLine(GetSAPTableOrStructureEntities(param).ToString());
                }
                else
                {
                    CreateEntities.AppendLine("public const string" + " " + param.Metadata.Name + " =  \"" + param.Metadata.Name + "\";");
                }
            }
            // This closes the function class first, then the namespace opened above.
            CreateEntities.AppendLine("}");
            CreateEntities.AppendLine("}");
            //Write the SAP entities to the File
            WriteToFile(CreateEntities.ToString());
            // This message appears only after WriteToFile returns; its I/O errors are shown by the caller instead.
            MessageBox.Show("Entities created for" + Environment.NewLine + txtBAPIName.Text.Trim().ToString());
        }

        /// <summary>
        /// This method get called when the BAPI parameter contains Table or 
        /// Structure and generate Entities in the form of const of string
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        protected StringBuilder GetSAPTableOrStructureEntities(IRfcParameter param)
        {
            StringBuilder retVal = new StringBuilder();
            //To Generate Entities for Structure or Table declare the entities here.
            retVal.AppendLine("public class " + param.Metadata.Name.Replace(' ', '_') + "Entities");
            retVal.AppendLine("{");

            // Callers must pass only TABLE or STRUCTURE parameters. Otherwise SAPStructure stays
            // null when the loop below starts.
            IRfcStructure SAPStructure = null;
            IRfcTable abapTable = null;
            string realColName, modColName;
            //Will get called when the parameter is Table
            if (param.Metadata.DataType == RfcDataType.TABLE)
            {
                abapTable = param.GetTable();
                // An empty structure is built from the table's line type, so columns are listed
                // even when the table has zero rows.
                SAPStructure = abapTable.Metadata.LineType.CreateStructure();

            }
            //Will get called when the parameter is Structure
            else if (param.Metadata.DataType == RfcDataType.STRUCTURE)
            {
                SAPStructure = param.GetStructure();
            }
            //Returns the generated entities
            foreach (IRfcField field in SAPStructure)
            {
                retVal.Append("public const string");
                realColName = field.Metadata.Name;
                modColName = field.Metadata.Name.Replace(' ', '_');
                // A field named "A B" yields: public const string A_B =  "A B";//doc. The
                // identifier gets underscores, and the literal keeps the real name. The
                // documentation follows "//" and must end the line.
                retVal.AppendLine(" " + modColName + " =  \"" + realColName + "\";//" + field.Metadata.Documentation);
            }
            //To Generate Entities for Structure or Table end the entities here.
            retVal.AppendLine("}");
            return retVal;
        }

        /// <summary>
        /// This method Write the SAP Entities to the File specified
        /// </summary>
        /// <param name="content"></param>
        public void WriteToFile(string content)
        {
            // An I/O error reaches the caller, so no success is shown for a file that was not written.
            string FileName = this.GetUniqueFileName();
            // If another process claimed the name since it was chosen, nothing is written.
            if (!File.Exists(FileName))
            {
                StreamWriter sw = File.CreateText(FileName);
                sw.WriteLine(content);
                sw.Close();
            }
        }

        /// <summary>
        /// This method create the unique file name for entities to be created
        /// </summary>
        /// <returns></returns>
        protected string GetUniqueFileName()
        {
            //Create directory to store entities
            if (!Directory.Exists(Environment.CurrentDirectory + "\\Entities"))
            {
                Directory.CreateDirectory(Environment.CurrentDirectory + "\\Entities");
            }
            int i = 1;
            // Paths are built from the current directory, not the executable's folder.
            string fileName = Environment.CurrentDirectory + "\\Entities\\SAPEntities_0.txt";
            // The first run gets SAPEntities_0.txt. If _0 and _1 already exist, _2 is returned.
            // The counter starts at 1 because _0 is tried before the loop.
            while (File.Exists(fileName))
            {
                fileName = Environment.CurrentDirectory + "\\Entities\\SAPEntities_" + i + ".txt";
                i++;
            }
            return fileName;
        }

        /// <summary>
        /// This method read the configured settings to create the connection
        /// </summary>
        /// <returns></returns>
        protected RfcDestination GetConnection()
        {
            //Specify the destination name as identity
            string sapDestinationName = "abap_dev";
            RfcDestination sapDestination = RfcDestinationManager.TryGetDestination(sapDestinationName);
            // This configuration must supply the destination named "abap_dev", because that is the
            // name requested below.
            SAPConfiguration SAPRead = new SAPConfiguration();

            // A configuration is registered only when the destination cannot already be resolved.
            if (sapDestination == null)
            {
                // A failed registration is ignored, for example when a configuration is already
                // registered. GetDestination then reports any real problem.
                try
                {
                    //Register the SAP configuration to create connection
                    RfcDestinationManager.RegisterDestinationConfiguration(SAPRead);
                }
                catch (Exception)
                {                    
                }
                //To get the destination configurations
                sapDestination = RfcDestinationManager.GetDestination(sapDestinationName);
            }

            return sapDestination;
        }
       
    }
}
