/*
 * Turns an XSD schema into CodeDOM class declarations inside a new CodeNamespace that the caller
 * names. The path overload opens the file and passes the stream to the stream overload. That
 * overload reads and compiles the schema, imports a type mapping for each top-level element and
 * exports each mapping into the namespace it returns.
 */
using System.CodeDom;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Framework.Generation
{
    public class XsdProcessor
    {
        public CodeNamespace Process(string xsdFile, string targetNamespace)
        {
            using (var stream = new FileStream(xsdFile, FileMode.Open))
            {
                return Process(stream, targetNamespace);
            }
        }

        public CodeNamespace Process(Stream xsdStream, string targetNamespace)
        {
            // A schema that contains a DTD makes reading throw an XmlException instead of being
            // processed.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            XmlSchema schema;
            using (XmlReader reader = XmlReader.Create(xsdStream, settings))
            {
                schema = XmlSchema.Read(reader, null);
            }
            schema.Compile(null);

            #region transfoming into classes
            var schemaImporter = new XmlSchemaImporter(new XmlSchemas() { schema });
            var codeNamespace = new CodeNamespace(targetNamespace);

            var exporter = new XmlCodeExporter(codeNamespace);


            foreach (XmlSchemaElement element in schema.Elements.Values)
            {
                var mapping = schemaImporter.ImportTypeMapping(element.QualifiedName);
                exporter.ExportTypeMapping(mapping);
            }

            return codeNamespace;
            #endregion
        }
    }
}
