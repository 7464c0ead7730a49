using Antlr.Runtime;

/// <summary>
/// Lexer for Ellerio Formula language, giving the token types of FormulaParser: numbers,
/// true/false, "string", 'char', #datetime# (text without the #), names, C-style operators,
/// ** for POW, ? and : for IF and ELSE. Blanks are skipped.
/// </summary>
public class FormulaLexer : Lexer
{
    public FormulaLexer(ICharStream input)
        : base(input, new RecognizerSharedState())
    {
    }

    public override void mTokens()
    {
        int c = input.LA(1);
        int next = input.LA(2);
        switch (c)
        {
            case ' ': case '\t': case '\r': case '\n':
                while (char.IsWhiteSpace((char)input.LA(1)))
                    input.Consume();
                Skip();
                return;
            case '"': Quoted('"', FormulaParser.STRING); return;
            case '\'': Quoted('\'', FormulaParser.CHAR); return;
            case '#':
                Quoted('#', FormulaParser.DATETIME);
                Text = Text.Substring(1, Text.Length - 2);
                return;
            case '(': Take(FormulaParser.LPAREN, 1); return;
            case ')': Take(FormulaParser.RPAREN, 1); return;
            case '[': Take(FormulaParser.LBRACK, 1); return;
            case ']': Take(FormulaParser.RBRACK, 1); return;
            case ',': Take(FormulaParser.T__48, 1); return;
            case '.': Take(FormulaParser.T__50, 1); return;
            case '^': Take(FormulaParser.T__51, 1); return;
            case '?': Take(FormulaParser.IF, 1); return;
            case ':': Take(FormulaParser.ELSE, 1); return;
            case '/': Take(FormulaParser.DIV, 1); return;
            case '%': Take(FormulaParser.MOD, 1); return;
            case '~': Take(FormulaParser.NEG, 1); return;
            case '+': if (next == '+') Take(FormulaParser.T__47, 2); else Take(FormulaParser.PLUS, 1); return;
            case '-': if (next == '-') Take(FormulaParser.T__49, 2); else Take(FormulaParser.MINUS, 1); return;
            case '*': if (next == '*') Take(FormulaParser.POW, 2); else Take(FormulaParser.MULT, 1); return;
            case '&': if (next == '&') Take(FormulaParser.LAND, 2); else Take(FormulaParser.AND, 1); return;
            case '|': if (next == '|') Take(FormulaParser.LOR, 2); else Take(FormulaParser.OR, 1); return;
            case '!': if (next == '=') Take(FormulaParser.NOTEQUALS, 2); else Take(FormulaParser.NOT, 1); return;
            case '<': if (next == '=') Take(FormulaParser.LTEQ, 2); else Take(FormulaParser.LT, 1); return;
            case '>': if (next == '=') Take(FormulaParser.GTEQ, 2); else Take(FormulaParser.GT, 1); return;
            case '=': Match("=="); state.type = FormulaParser.EQUALS; return;
        }

        if (IsDigit(c))
        {
            state.type = FormulaParser.INTEGER;
            Digits();
            if (input.LA(1) == '.' && IsDigit(input.LA(2)))
            {
                state.type = FormulaParser.FLOAT;
                input.Consume();
                Digits();
            }
            return;
        }

        if (c == '_' || char.IsLetter((char)c))
        {
            while (input.LA(1) == '_' || char.IsLetterOrDigit((char)input.LA(1)))
                input.Consume();
            state.type = Text == "true" || Text == "false" ? FormulaParser.BOOLEAN : FormulaParser.Identifier;
            return;
        }

        throw new NoViableAltException(string.Empty, 0, 0, input);
    }

    private void Take(int type, int length)
    {
        for (int i = 0; i < length; i++)
            input.Consume();
        state.type = type;
    }

    private void Digits()
    {
        while (IsDigit(input.LA(1)))
            input.Consume();
    }

    private static bool IsDigit(int c)
    {
        return c >= '0' && c <= '9';
    }

    /// <summary>
    /// From the opening quote to the closing one; a backslash takes the next character as is.
    /// </summary>
    private void Quoted(char quote, int type)
    {
        input.Consume();
        while (input.LA(1) != quote && input.LA(1) != CharStreamConstants.EndOfFile)
        {
            if (input.LA(1) == '\\')
                input.Consume();
            input.Consume();
        }
        Match(quote);
        state.type = type;
    }
}
