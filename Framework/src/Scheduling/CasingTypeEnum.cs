/*
 * Lists text casing styles: title, sentence and lower case.
 */
namespace Framework.Scheduling
{
    public enum CasingTypeEnum
    {
        Title,
        Sentence,
        LowerCase
    }
}
