/*
 * Holds a data source for manipulation requests; CanDelete reports false, so deleting fixed-length
 * sources is not offered.
 */
using Framework.Application.Data;

namespace Framework.Application.FixedLength
{
    public class FixedLengthSourceManipulation : IDataManipulation
    {
        private IDataSource _Source;

        private IDataSource Source
        {
            set { _Source = value; }
            get { return _Source; }
        }

        /// <summary>
        /// Stores the source as given; a null is not rejected here.
        /// </summary>
        public FixedLengthSourceManipulation(IDataSource source)
        {
            _Source = source;
        }

        public bool CanDelete
        {
            get { return false; }
        }

        public void Delete()
        {
            throw new System.NotImplementedException();
        }
    }
}
