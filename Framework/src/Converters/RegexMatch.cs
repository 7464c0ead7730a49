/*
 * Returns one capture group of the Nth match of a compiled regular expression that is set up at
 * construction.
 */
using System.Text.RegularExpressions;

namespace Framework.Converters
{
  public class RegexMatch
  {
    #region Fields (3)

    private readonly ushort _GroupIndex;
    private readonly ushort _MatchIndex;
    private readonly Regex _Expression;

    #endregion
    #region Constructors

    public RegexMatch(string pattern, ushort match, ushort group, bool ignoreCase)
    {
      // Match numbers start at 1; 0 is treated as 1, the first match.
      _MatchIndex = ((match == 0) ? (ushort)1 : match);
      _GroupIndex = group;
      
      RegexOptions options = RegexOptions.Compiled;
      
      if (ignoreCase)
        options |= RegexOptions.IgnoreCase;
      
      _Expression = new Regex(pattern, options);
    }

    #endregion
    #region Methods

    public string Match(string input)
    {
      Match match = Expression.Match(input);

      if (match.Success)
      {
        // Match 3 calls NextMatch twice; running out of matches leaves an unsuccessful match.
        for (ushort i = MatchIndex; i > 1; i--)
          match = match.NextMatch();
      }

      // Group 0 is the whole match; a failed match or a group number the pattern lacks gives an
      // empty string.
      return match.Groups[GroupIndex].Value;
    }

    #endregion

    #region Properties (3)

    private ushort MatchIndex
    {
      get { return _MatchIndex; }
    }
    private ushort GroupIndex
    {
      get { return _GroupIndex; }
    }
    private Regex Expression
    {
      get { return _Expression; }
    }

    #endregion
  }
}
