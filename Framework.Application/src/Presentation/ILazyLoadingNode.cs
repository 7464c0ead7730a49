/*
 * Declares a LoadDummy flag and a LoadChildren call that returns a bool.
 */
namespace Framework.Presentation
{
    public interface ILazyLoadingNode
    {
        bool LoadDummy { get; }

        bool LoadChildren();
    }
}
