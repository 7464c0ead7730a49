/*
 * Definition hook for a fixed-length source whose Create writes the header line through
 * FixedLengthFactory.AppendColumns, logging the attempt and any failure instead of throwing.
 */
using Framework.Application.Data;
using Framework.Application.FixedLength.Properties;
using Framework.Application.Infrastructure;

namespace Framework.Application.FixedLength
{
    public class FixedLengthSourceDefinition : IDataDefinition
    {
        private IDataSource _Source;

        private IDataSource Source
        {
            set { _Source = value; }
            get { return _Source; }
        }

        public FixedLengthSourceDefinition(IDataSource source)
        {
            _Source = source;
        }

        public bool CanCreate
        {
            get { return false; }
        }

        public bool CanDrop
        {
            get { return false; }
        }

        public void Create()
        {
            try
            {
                // The trace is written before the factory call, so the log shows the attempt even
                // when the call throws.
                this.Trace(Source, Resources.CreateFixedLengthFile, Source.Name);
                new FixedLengthFactory().AppendColumns(Source);
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged through Error and swallowed, so callers of Create see no
                // failure.
                this.Error(ex, Source, Resources.CreateFixedLengthFile, Source.Name);
            }
        }

        public void Drop()
        {
            throw new System.NotImplementedException();
        }
    }
}
