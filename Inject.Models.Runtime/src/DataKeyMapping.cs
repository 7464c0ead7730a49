/*
 * Pairs a source column name with a target column name; copying a list of these pairs copies the
 * pairs as well.
 */
using System;
using Framework;
using Framework.Collections;

namespace Inject.Models.Runtime
{
  public class DataKeyMappingCollection : ObservableList<DataKeyMapping>
  {
    public DataKeyMappingCollection()
    {}

    public DataKeyMappingCollection(DataKeyMappingCollection original)
    {
      // Each entry is cloned, so the new list shares no mapping objects with the original.
      foreach(var k in original)
        Add(k.Clone());
    }
  }

	public class DataKeyMapping : ICloneable<DataKeyMapping>
	{
		public string SourceName { get; set; }

		public string TargetName { get; set; }

		public DataKeyMapping(string source, string target)
		{
			SourceName = source;
			TargetName = target;
		}

    public DataKeyMapping() {}

    public DataKeyMapping Clone()
    {
      return new DataKeyMapping(SourceName, TargetName);
    }
  }
}
