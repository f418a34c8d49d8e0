using System.Xml;

namespace CodeGenAPI451
{
    /// <summary>
    /// Writes the .resx resource file of a generated form or user control, in the plain XML
    /// resource format a WinForms project reads for a form without embedded resources: the
    /// root, the xsd schema and the four resheader entries.
    /// </summary>
    public class ResxFile
    {
        private const string _xsd = "http://www.w3.org/2001/XMLSchema";
        private const string _msdata = "urn:schemas-microsoft-com:xml-msdata";
        private const string _formsAssembly = ", System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089";

        private XmlWriter _writer;

        /// <summary>
        /// Constructing the object writes directory + name + ".resx", beside the code and
        /// designer files of the same name. An existing file is overwritten.
        /// </summary>
        public ResxFile(string directory, string name)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, IndentChars = "  " };

            using (_writer = XmlWriter.Create(directory + name + ".resx", settings))
            {
                _writer.WriteStartDocument();
                _writer.WriteStartElement("root");
                WriteSchema();
                WriteResHeader("resmimetype", "text/microsoft-resx");
                WriteResHeader("version", "2.0");
                WriteResHeader("reader", "System.Resources.ResXResourceReader" + _formsAssembly);
                WriteResHeader("writer", "System.Resources.ResXResourceWriter" + _formsAssembly);
                _writer.WriteEndElement();
                _writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// The schema of the metadata, assembly, data and resheader elements a resx root may hold.
        /// </summary>
        private void WriteSchema()
        {
            _writer.WriteStartElement("xsd", "schema", _xsd);
            _writer.WriteAttributeString("id", "root");
            _writer.WriteAttributeString("xmlns", "", null, "");
            _writer.WriteAttributeString("xmlns", "msdata", null, _msdata);
            WriteEmpty("import", "namespace", "http://www.w3.org/XML/1998/namespace");
            StartElement("root");
            _writer.WriteAttributeString("IsDataSet", _msdata, "true");
            _writer.WriteStartElement("complexType", _xsd);
            _writer.WriteStartElement("choice", _xsd);
            _writer.WriteAttributeString("maxOccurs", "unbounded");

            StartElement("metadata");
            _writer.WriteStartElement("complexType", _xsd);
            _writer.WriteStartElement("sequence", _xsd);
            WriteEmpty("element", "name", "value", "type", "xsd:string", "minOccurs", "0");
            _writer.WriteEndElement();
            WriteEmpty("attribute", "name", "name", "use", "required", "type", "xsd:string");
            WriteEmpty("attribute", "name", "type", "type", "xsd:string");
            WriteEmpty("attribute", "name", "mimetype", "type", "xsd:string");
            WriteEmpty("attribute", "ref", "xml:space");
            EndElements(2);

            StartElement("assembly");
            _writer.WriteStartElement("complexType", _xsd);
            WriteEmpty("attribute", "name", "alias", "type", "xsd:string");
            WriteEmpty("attribute", "name", "name", "type", "xsd:string");
            EndElements(2);

            StartElement("data");
            _writer.WriteStartElement("complexType", _xsd);
            _writer.WriteStartElement("sequence", _xsd);
            WriteOrdered("element", "1", "name", "value", "type", "xsd:string", "minOccurs", "0");
            WriteOrdered("element", "2", "name", "comment", "type", "xsd:string", "minOccurs", "0");
            _writer.WriteEndElement();
            WriteOrdered("attribute", "1", "name", "name", "type", "xsd:string", "use", "required");
            WriteOrdered("attribute", "3", "name", "type", "type", "xsd:string");
            WriteOrdered("attribute", "4", "name", "mimetype", "type", "xsd:string");
            WriteEmpty("attribute", "ref", "xml:space");
            EndElements(2);

            StartElement("resheader");
            _writer.WriteStartElement("complexType", _xsd);
            _writer.WriteStartElement("sequence", _xsd);
            WriteOrdered("element", "1", "name", "value", "type", "xsd:string", "minOccurs", "0");
            _writer.WriteEndElement();
            WriteEmpty("attribute", "name", "name", "type", "xsd:string", "use", "required");
            EndElements(2);

            // choice, complexType, root element and schema
            EndElements(4);
        }

        /// <summary>Starts an xsd:element with the given name.</summary>
        private void StartElement(string name)
        {
            _writer.WriteStartElement("element", _xsd);
            _writer.WriteAttributeString("name", name);
        }

        /// <summary>Closes the given number of open elements.</summary>
        private void EndElements(int count)
        {
            for (int i = 0; i < count; i++)
                _writer.WriteEndElement();
        }

        /// <summary>Writes an empty xsd element with attribute name/value pairs.</summary>
        private void WriteEmpty(string localName, params string[] attributes)
        {
            _writer.WriteStartElement(localName, _xsd);
            for (int i = 0; i < attributes.Length; i += 2)
                _writer.WriteAttributeString(attributes[i], attributes[i + 1]);
            _writer.WriteEndElement();
        }

        /// <summary>Like WriteEmpty, with an msdata:Ordinal attribute last.</summary>
        private void WriteOrdered(string localName, string ordinal, params string[] attributes)
        {
            _writer.WriteStartElement(localName, _xsd);
            for (int i = 0; i < attributes.Length; i += 2)
                _writer.WriteAttributeString(attributes[i], attributes[i + 1]);
            _writer.WriteAttributeString("Ordinal", _msdata, ordinal);
            _writer.WriteEndElement();
        }

        /// <summary>Writes a resheader entry with its value.</summary>
        private void WriteResHeader(string name, string value)
        {
            _writer.WriteStartElement("resheader");
            _writer.WriteAttributeString("name", name);
            _writer.WriteElementString("value", value);
            _writer.WriteEndElement();
        }
    }
}
