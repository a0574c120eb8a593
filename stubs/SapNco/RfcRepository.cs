// Stand-in for the SAP .NET Connector 3.0 (see README.md): function interfaces come from
// repository.txt beside sapnco.dll, the stand-in for the SAP system. Only metadata is held, no values.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SAP.Middleware.Connector
{
    /// <summary>
    /// This stub has only three data types, while the library's RfcDataType also has numeric, date,
    /// time, string and other types.
    /// </summary>
    public enum RfcDataType
    {
        CHAR,
        STRUCTURE,
        TABLE
    }

    public class RfcRepository
    {
        internal RfcRepository()
        {
        }

        /// <summary>
        /// Builds the function from repository.txt, in the format that its first lines describe
        /// </summary>
        public IRfcFunction CreateFunction(string name)
        {
            Dictionary<string, RfcFunctionMetadata> functions = new Dictionary<string, RfcFunctionMetadata>();
            RfcFunctionMetadata function = null;
            RfcParameterMetadata parameter = null;
            // This stub reads a local file on every call, where the library gets the function's
            // metadata from the SAP system of the destination.
            foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "repository.txt")))
            {
                string[] words = line.Trim().Split(new[] { ' ' }, 3);
                if (words[0].Length == 0 || words[0].StartsWith("#"))
                {
                    continue;
                }
                if (words[0] == "FUNCTION")
                {
                    functions[words[1]] = function = new RfcFunctionMetadata(words[1]);
                }
                else if (words[0] == "FIELD")
                {
                    parameter.LineType.Add(new RfcFieldMetadata(words[1], words.Length > 2 ? words[2] : ""));
                }
                else
                {
                    function.Add(parameter = new RfcParameterMetadata(words[1], (RfcDataType)Enum.Parse(typeof(RfcDataType), words[0])));
                }
            }
            if (!functions.TryGetValue(name, out function))
            {
                throw new ArgumentException("Function module \"" + name + "\" does not exist in the repository.");
            }
            return new RfcFunction(function);
        }
    }

    public class RfcContainerMetadata<T> : List<T>
    {
        internal RfcContainerMetadata(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class RfcFunctionMetadata : RfcContainerMetadata<RfcParameterMetadata>
    {
        internal RfcFunctionMetadata(string name) : base(name)
        {
        }
    }

    public class RfcStructureMetadata : RfcContainerMetadata<RfcFieldMetadata>
    {
        internal RfcStructureMetadata(string name) : base(name)
        {
        }

        public IRfcStructure CreateStructure()
        {
            return new RfcStructure(this);
        }
    }

    public class RfcTableMetadata
    {
        internal RfcTableMetadata(RfcStructureMetadata lineType)
        {
            LineType = lineType;
        }

        public RfcStructureMetadata LineType { get; }
    }

    public class RfcParameterMetadata
    {
        internal RfcParameterMetadata(string name, RfcDataType dataType)
        {
            Name = name;
            DataType = dataType;
            LineType = new RfcStructureMetadata(name);
        }

        public string Name { get; }

        public RfcDataType DataType { get; }

        // The fields of a STRUCTURE parameter, or of a line of a TABLE parameter
        internal RfcStructureMetadata LineType { get; }
    }

    public class RfcFieldMetadata
    {
        internal RfcFieldMetadata(string name, string documentation)
        {
            Name = name;
            Documentation = documentation;
        }

        public string Name { get; }

        public string Documentation { get; }
    }

    public interface IRfcFunction : IEnumerable<IRfcParameter>
    {
        RfcFunctionMetadata Metadata { get; }
    }

    public interface IRfcParameter
    {
        RfcParameterMetadata Metadata { get; }

        IRfcTable GetTable();

        IRfcStructure GetStructure();
    }

    public interface IRfcTable
    {
        RfcTableMetadata Metadata { get; }
    }

    public interface IRfcStructure : IEnumerable<IRfcField>
    {
    }

    public interface IRfcField
    {
        RfcFieldMetadata Metadata { get; }
    }

    internal class RfcFunction : List<IRfcParameter>, IRfcFunction
    {
        internal RfcFunction(RfcFunctionMetadata metadata) : base(metadata.Select(parameter => (IRfcParameter)new RfcParameter(parameter)))
        {
            Metadata = metadata;
        }

        public RfcFunctionMetadata Metadata { get; }
    }

    internal class RfcParameter : IRfcParameter
    {
        internal RfcParameter(RfcParameterMetadata metadata)
        {
            Metadata = metadata;
        }

        public RfcParameterMetadata Metadata { get; }

        public IRfcTable GetTable()
        {
            return new RfcTable(new RfcTableMetadata(Metadata.LineType));
        }

        public IRfcStructure GetStructure()
        {
            return Metadata.LineType.CreateStructure();
        }
    }

    internal class RfcTable : IRfcTable
    {
        internal RfcTable(RfcTableMetadata metadata)
        {
            Metadata = metadata;
        }

        public RfcTableMetadata Metadata { get; }
    }

    internal class RfcStructure : List<IRfcField>, IRfcStructure
    {
        internal RfcStructure(RfcStructureMetadata metadata) : base(metadata.Select(field => (IRfcField)new RfcField(field)))
        {
        }
    }

    internal class RfcField : IRfcField
    {
        internal RfcField(RfcFieldMetadata metadata)
        {
            Metadata = metadata;
        }

        public RfcFieldMetadata Metadata { get; }
    }
}
