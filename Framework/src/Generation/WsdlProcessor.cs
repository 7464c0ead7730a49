using System.CodeDom;
using System.IO;
using System.Web.Services.Description;

namespace Framework.Generation
{

	/// <summary>
	/// Turns a WSDL document into CodeDOM types placed in a single namespace.
	/// </summary>
	public class WsdlProcessor
	{
		/// <summary>
		/// Generates service code from .wsdl file
		/// </summary>
		/// <param name="wsdlFile">File path</param>
		/// <param name="targetNamespace">Namespace</param>
		/// <returns>The namespace holding the generated code.</returns>
		public CodeNamespace Process(string wsdlFile, string targetNamespace)
		{
			// FileMode.Open throws if the file is missing. The stream is closed once the namespace
			// has been built.
			using (var fileStream = new FileStream(wsdlFile, FileMode.Open))
			{
				return Process(fileStream, targetNamespace);
			}
		}

		/// <summary>
		/// Generates service code from .wsdl file
		/// </summary>
		/// <param name="wsdlStream">File stream</param>
		/// <param name="targetNamespace">Namespace</param>
		/// <returns>The namespace holding the generated code.</returns>
		public CodeNamespace Process(Stream wsdlStream, string targetNamespace)
		{
			ServiceDescription description = ServiceDescription.Read(wsdlStream);

			ServiceDescriptionImporter importer = new ServiceDescriptionImporter();

			// Null app settings and base URL leave the importer's defaults in effect.
			importer.AddServiceDescription(description, null, null);
			CodeNamespace nspace = new CodeNamespace(targetNamespace);

			CodeCompileUnit codeUnit = new CodeCompileUnit();
			codeUnit.Namespaces.Add(nspace);
			// The import fills nspace inside a compile unit, and only that namespace is returned.
			importer.Import(nspace, codeUnit);
			return nspace;
		}
	}
}
