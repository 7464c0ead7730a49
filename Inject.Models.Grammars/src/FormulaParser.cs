using System.Collections.Generic;

using Antlr.Runtime;
using Antlr.Runtime.Tree;

/// <summary>
/// Parser for Ellerio Formula language
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "3.4")]
[System.CLSCompliant(false)]
public class FormulaParser : Parser
{
    // Properties

    public ITreeAdaptor TreeAdaptor
    {
        get { return this.adaptor; }
        set {
            this.adaptor = value;
        }
    }

    override public string[] TokenNames {
		get { return FormulaParser.tokenNames; }
    }

    override public string GrammarFileName {
		get { return "D:\\Tools\\antlr\\Ellerio\\Formula.g"; }
    }
    #region User members

    private List<RecognitionException> exceptions = new List<RecognitionException>();

    public override void ReportError(RecognitionException e)
    {
        exceptions.Add(e);
    }

    public bool HasError
    {
        get
        {
            return exceptions.Count > 0;
        }
    }

    public string ErrorMessage
    {
        get {
            var ex = exceptions[0];
            return GetErrorMessage(ex, this.TokenNames);
        }
    }
    public string ErrorPosition
    {
        get {
            var ex = exceptions[0];
            return GetErrorHeader(ex);
        }
    }
    #endregion

    ITreeAdaptor adaptor;


    public FormulaParser(ITokenStream input)
        : this(input, new RecognizerSharedState()) {
    }

    public const int EOF = -1;
    public const int T__47 = 47;
    public const int T__48 = 48;
    public const int T__49 = 49;
    public const int T__50 = 50;
    public const int T__51 = 51;
    public const int AND = 4;
    public const int BOOLEAN = 5;
    public const int CALL = 6;
    public const int CHAR = 7;
    public const int DATETIME = 8;
    public const int DIV = 9;
    public const int ELSE = 10;
    public const int EQUALS = 11;
    public const int ESCAPE_SEQUENCE = 12;
    public const int FLOAT = 13;
    public const int GT = 14;
    public const int GTEQ = 15;
    public const int HEX_DIGIT = 16;
    public const int IF = 17;
    public const int INTEGER = 18;
    public const int Identifier = 19;
    public const int LAND = 20;
    public const int LBRACK = 21;
    public const int LOR = 22;
    public const int LPAREN = 23;
    public const int LT = 24;
    public const int LTEQ = 25;
    public const int MINUS = 26;
    public const int MOD = 27;
    public const int MULT = 28;
    public const int NEG = 29;
    public const int NOT = 30;
    public const int NOTEQUALS = 31;
    public const int OCTAL_DIGIT = 32;
    public const int OR = 33;
    public const int PLUS = 34;
    public const int POST_DEC = 35;
    public const int POST_INC = 36;
    public const int POW = 37;
    public const int PRE_DEC = 38;
    public const int PRE_INC = 39;
    public const int RBRACK = 40;
    public const int RPAREN = 41;
    public const int STRING = 42;
    public const int UNARY_MINUS = 43;
    public const int UNARY_PLUS = 44;
    public const int UNICODE_CHAR = 45;
    public const int WS = 46;

    internal static readonly string[] tokenNames = new string[] {
        "<invalid>", "<EOR>", "<DOWN>", "<UP>", "AND", "BOOLEAN", "CALL", "CHAR", "DATETIME", "DIV",
        "ELSE", "EQUALS", "ESCAPE_SEQUENCE", "FLOAT", "GT", "GTEQ", "HEX_DIGIT", "IF", "INTEGER", "Identifier",
        "LAND", "LBRACK", "LOR", "LPAREN", "LT", "LTEQ", "MINUS", "MOD", "MULT", "NEG",
        "NOT", "NOTEQUALS", "OCTAL_DIGIT", "OR", "PLUS", "POST_DEC", "POST_INC", "POW", "PRE_DEC", "PRE_INC",
        "RBRACK", "RPAREN", "STRING", "UNARY_MINUS", "UNARY_PLUS", "UNICODE_CHAR", "WS", "'++'", "','", "'--'",
        "'.'", "'^'"
    };

    public FormulaParser(ITokenStream input, RecognizerSharedState state)
        : base(input, state)
    {

        if (adaptor == null)
			adaptor = new CommonTreeAdaptor();

    }

    #region Rules
    [GrammarRule("expression")]
    public AstParserRuleReturnScope<CommonTree, IToken> expression()
    {   
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = (IToken)input.LT(1);

        CommonTree root_0 = null;

        IToken EOF2 = null;
        AstParserRuleReturnScope<CommonTree, IToken> conditionalExpression1 = null;

        try 
    	{
    	    {
    	    	root_0 = (CommonTree)adaptor.Nil();

    	    	PushFollow(Follow._conditionalExpression_in_expression95);
    	    	conditionalExpression1 = conditionalExpression();
    	    	PopFollow();

    	    	adaptor.AddChild(root_0, conditionalExpression1.Tree);
    	    	EOF2=(IToken)Match(input,EOF,Follow._EOF_in_expression97); 

    	    }

    	    retval.Stop = input.LT(-1);

    	    retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    	    adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
        }
        catch (RecognitionException re) 
    	{
    	    ReportError(re);
    	    Recover(input,re);
    	    retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        return retval;
    }
    // $ANTLR end "expression"

    // $ANTLR start "conditionalExpression"
    [GrammarRule("conditionalExpression")]
    private AstParserRuleReturnScope<CommonTree, IToken> conditionalExpression()
    {   
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = (IToken)input.LT(1);

        CommonTree root_0 = null;

        IToken IF4 = null;
        IToken ELSE6 = null;
        AstParserRuleReturnScope<CommonTree, IToken> logicalOrExpression3 = null;

        AstParserRuleReturnScope<CommonTree, IToken> conditionalExpression5 = null;

        AstParserRuleReturnScope<CommonTree, IToken> conditionalExpression7 = null;


        CommonTree IF4_tree=null;
        CommonTree ELSE6_tree=null;

        try 
    	{
    	    {
    	    	root_0 = (CommonTree)adaptor.Nil();

    	    	{
    	    		PushFollow(Follow._logicalOrExpression_in_conditionalExpression110);
    	    		logicalOrExpression3 = logicalOrExpression();
    	    		PopFollow();

    	    		adaptor.AddChild(root_0, logicalOrExpression3.Tree);

    	    	}

    	    	int alt1 = 2;
    	    	int LA1_0 = input.LA(1);

    	    	if ( (LA1_0 == IF) )
    	    	{
    	    	    alt1 = 1;
    	    	}
    	    	switch (alt1) 
    	    	{
    	    	    case 1 :
    	    	        {
    	    	        	IF4=(IToken)Match(input,IF,Follow._IF_in_conditionalExpression114); 
    	    	        	IF4_tree = (CommonTree)adaptor.Create(IF4);
    	    	        	root_0 = (CommonTree)adaptor.BecomeRoot(IF4_tree, root_0);

    	    	        	PushFollow(Follow._conditionalExpression_in_conditionalExpression117);
    	    	        	conditionalExpression5 = conditionalExpression();
    	    	        	PopFollow();

    	    	        	adaptor.AddChild(root_0, conditionalExpression5.Tree);
    	    	        	ELSE6=(IToken)Match(input,ELSE,Follow._ELSE_in_conditionalExpression119); 
    	    	        	ELSE6_tree = (CommonTree)adaptor.Create(ELSE6);
    	    	        	root_0 = (CommonTree)adaptor.BecomeRoot(ELSE6_tree, root_0);

    	    	        	PushFollow(Follow._conditionalExpression_in_conditionalExpression122);
    	    	        	conditionalExpression7 = conditionalExpression();
    	    	        	PopFollow();

    	    	        	adaptor.AddChild(root_0, conditionalExpression7.Tree);

    	    	        }
    	    	        break;

    	    	}


    	    }

    	    retval.Stop = input.LT(-1);

    	    retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    	    adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
    	}
    	catch (RecognitionException re) 
    	{
    	    ReportError(re);
    	    Recover(input,re);
    	    retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
    	}
    	return retval;
    }
    // $ANTLR end "conditionalExpression"

    // $ANTLR start "logicalOrExpression"
    [GrammarRule("logicalOrExpression")]
    private AstParserRuleReturnScope<CommonTree, IToken> logicalOrExpression()
    {   
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = (IToken)input.LT(1);

        CommonTree root_0 = null;

        IToken LOR9 = null;
        AstParserRuleReturnScope<CommonTree, IToken> logicalAndExpression8 = null;

        AstParserRuleReturnScope<CommonTree, IToken> logicalAndExpression10 = null;


        CommonTree LOR9_tree=null;

        try 
    	{
    	    {
    	    	root_0 = (CommonTree)adaptor.Nil();

    	    	PushFollow(Follow._logicalAndExpression_in_logicalOrExpression137);
    	    	logicalAndExpression8 = logicalAndExpression();
    	    	PopFollow();

    	    	adaptor.AddChild(root_0, logicalAndExpression8.Tree);
    	    	while (true) 
    	    	{
    	    	    int alt2 = 2;
    	    	    int LA2_0 = input.LA(1);

    	    	    if ( (LA2_0 == LOR) )
    	    	    {
    	    	        alt2 = 1;
    	    	    }

    	    	    if (alt2 != 1)
    	    	        break;

    	    	    LOR9=(IToken)Match(input,LOR,Follow._LOR_in_logicalOrExpression140); 
    	    	    LOR9_tree = (CommonTree)adaptor.Create(LOR9);
    	    	    root_0 = (CommonTree)adaptor.BecomeRoot(LOR9_tree, root_0);

    	    	    PushFollow(Follow._logicalAndExpression_in_logicalOrExpression143);
    	    	    logicalAndExpression10 = logicalAndExpression();
    	    	    PopFollow();

    	    	    adaptor.AddChild(root_0, logicalAndExpression10.Tree);
    	    	}


    	    }

    	    retval.Stop = input.LT(-1);

    	    retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    	    adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
    	}
    	catch (RecognitionException re) 
    	{
    	    ReportError(re);
    	    Recover(input,re);
    	    retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
    	}
    	return retval;
    }
    // $ANTLR end "logicalOrExpression"

    // $ANTLR start "logicalAndExpression"
    [GrammarRule("logicalAndExpression")]
    private AstParserRuleReturnScope<CommonTree, IToken> logicalAndExpression()
    {   
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = (IToken)input.LT(1);

        CommonTree root_0 = null;

        IToken LAND12 = null;
        AstParserRuleReturnScope<CommonTree, IToken> equalityExpression11 = null;

        AstParserRuleReturnScope<CommonTree, IToken> equalityExpression13 = null;


        CommonTree LAND12_tree=null;

        try 
    	{
    	    {
    	    	root_0 = (CommonTree)adaptor.Nil();

    	    	PushFollow(Follow._equalityExpression_in_logicalAndExpression158);
    	    	equalityExpression11 = equalityExpression();
    	    	PopFollow();

    	    	adaptor.AddChild(root_0, equalityExpression11.Tree);
    	    	while (true) 
    	    	{
    	    	    int alt3 = 2;
    	    	    int LA3_0 = input.LA(1);

    	    	    if ( (LA3_0 == LAND) )
    	    	    {
    	    	        alt3 = 1;
    	    	    }

    	    	    if (alt3 != 1)
    	    	        break;

    	    	    LAND12=(IToken)Match(input,LAND,Follow._LAND_in_logicalAndExpression161); 
    	    	    LAND12_tree = (CommonTree)adaptor.Create(LAND12);
    	    	    root_0 = (CommonTree)adaptor.BecomeRoot(LAND12_tree, root_0);

    	    	    PushFollow(Follow._equalityExpression_in_logicalAndExpression164);
    	    	    equalityExpression13 = equalityExpression();
    	    	    PopFollow();

    	    	    adaptor.AddChild(root_0, equalityExpression13.Tree);
    	    	}


    	    }

    	    retval.Stop = input.LT(-1);

    	    retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    	    adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
    	}
    	catch (RecognitionException re) 
    	{
    	    ReportError(re);
    	    Recover(input,re);
    	    retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
    	}
    	return retval;
    }
    // $ANTLR end "logicalAndExpression"

    // $ANTLR start "inclusiveOrExpression"
    [GrammarRule("inclusiveOrExpression")]
    private AstParserRuleReturnScope<CommonTree, IToken> inclusiveOrExpression()
    {   
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = (IToken)input.LT(1);

        CommonTree root_0 = null;

        IToken OR15 = null;
        AstParserRuleReturnScope<CommonTree, IToken> exclusiveOrExpression14 = null;

        AstParserRuleReturnScope<CommonTree, IToken> exclusiveOrExpression16 = null;


        CommonTree OR15_tree=null;

        try 
    	{
    	    {
    	    	root_0 = (CommonTree)adaptor.Nil();

    	    	PushFollow(Follow._exclusiveOrExpression_in_inclusiveOrExpression183);
    	    	exclusiveOrExpression14 = exclusiveOrExpression();
    	    	PopFollow();

    	    	adaptor.AddChild(root_0, exclusiveOrExpression14.Tree);
    	    	while (true) 
    	    	{
    	    	    int alt4 = 2;
    	    	    int LA4_0 = input.LA(1);

    	    	    if ( (LA4_0 == OR) )
    	    	    {
    	    	        alt4 = 1;
    	    	    }

    	    	    if (alt4 != 1)
    	    	        break;

    	    	    OR15=(IToken)Match(input,OR,Follow._OR_in_inclusiveOrExpression187); 
    	    	    OR15_tree = (CommonTree)adaptor.Create(OR15);
    	    	    adaptor.AddChild(root_0, OR15_tree);

    	    	    PushFollow(Follow._exclusiveOrExpression_in_inclusiveOrExpression189);
    	    	    exclusiveOrExpression16 = exclusiveOrExpression();
    	    	    PopFollow();

    	    	    adaptor.AddChild(root_0, exclusiveOrExpression16.Tree);
    	    	}


    	    }

    	    retval.Stop = input.LT(-1);

    	    retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    	    adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
    	}
    	catch (RecognitionException re) 
    	{
    	    ReportError(re);
    	    Recover(input,re);
    	    retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
    	}
    	return retval;
    }
    // $ANTLR end "inclusiveOrExpression"

    // $ANTLR start "exclusiveOrExpression"
    [GrammarRule("exclusiveOrExpression")]
    private AstParserRuleReturnScope<CommonTree, IToken> exclusiveOrExpression()
    {   
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = (IToken)input.LT(1);

        CommonTree root_0 = null;

        IToken char_literal18 = null;
        AstParserRuleReturnScope<CommonTree, IToken> andExpression17 = null;

        AstParserRuleReturnScope<CommonTree, IToken> andExpression19 = null;


        CommonTree char_literal18_tree=null;

        try 
    	{
    	    {
    	    	root_0 = (CommonTree)adaptor.Nil();

    	    	PushFollow(Follow._andExpression_in_exclusiveOrExpression211);
    	    	andExpression17 = andExpression();
    	    	PopFollow();

    	    	adaptor.AddChild(root_0, andExpression17.Tree);
    	    	while (true) 
    	    	{
    	    	    int alt5 = 2;
    	    	    int LA5_0 = input.LA(1);

    	    	    if ( (LA5_0 == 51) )
    	    	    {
    	    	        alt5 = 1;
    	    	    }

    	    	    if (alt5 != 1)
    	    	        break;

    	    	    char_literal18=(IToken)Match(input,51,Follow._51_in_exclusiveOrExpression215); 
    	    	    char_literal18_tree = (CommonTree)adaptor.Create(char_literal18);
    	    	    adaptor.AddChild(root_0, char_literal18_tree);

    	    	    PushFollow(Follow._andExpression_in_exclusiveOrExpression217);
    	    	    andExpression19 = andExpression();
    	    	    PopFollow();

    	    	    adaptor.AddChild(root_0, andExpression19.Tree);
    	    	}


    	    }

    	    retval.Stop = input.LT(-1);

    	    retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    	    adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
    	}
    	catch (RecognitionException re) 
    	{
    	    ReportError(re);
    	    Recover(input,re);
    	    retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
    	}
    	return retval;
    }
    // $ANTLR end "exclusiveOrExpression"

    // $ANTLR start "andExpression"
    [GrammarRule("andExpression")]
    private AstParserRuleReturnScope<CommonTree, IToken> andExpression()
    {   
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = (IToken)input.LT(1);

        CommonTree root_0 = null;

        IToken AND21 = null;
        AstParserRuleReturnScope<CommonTree, IToken> equalityExpression20 = null;

        AstParserRuleReturnScope<CommonTree, IToken> equalityExpression22 = null;


        CommonTree AND21_tree=null;

        try 
    	{
    	    {
    	    	root_0 = (CommonTree)adaptor.Nil();

    	    	PushFollow(Follow._equalityExpression_in_andExpression239);
    	    	equalityExpression20 = equalityExpression();
    	    	PopFollow();

    	    	adaptor.AddChild(root_0, equalityExpression20.Tree);
    	    	while (true) 
    	    	{
    	    	    int alt6 = 2;
    	    	    int LA6_0 = input.LA(1);

    	    	    if ( (LA6_0 == AND) )
    	    	    {
    	    	        alt6 = 1;
    	    	    }

    	    	    if (alt6 != 1)
    	    	        break;

    	    	    AND21=(IToken)Match(input,AND,Follow._AND_in_andExpression243); 
    	    	    AND21_tree = (CommonTree)adaptor.Create(AND21);
    	    	    adaptor.AddChild(root_0, AND21_tree);

    	    	    PushFollow(Follow._equalityExpression_in_andExpression245);
    	    	    equalityExpression22 = equalityExpression();
    	    	    PopFollow();

    	    	    adaptor.AddChild(root_0, equalityExpression22.Tree);
    	    	}


    	    }

    	    retval.Stop = input.LT(-1);

    	    retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    	    adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
    	}
    	catch (RecognitionException re) 
    	{
    	    ReportError(re);
    	    Recover(input,re);
    	    retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
    	}
    	return retval;
    }
    // $ANTLR end "andExpression"

    // $ANTLR start "equalityExpression"
    [GrammarRule("equalityExpression")]
    private AstParserRuleReturnScope<CommonTree, IToken> equalityExpression()
    {   
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = (IToken)input.LT(1);

        CommonTree root_0 = null;

        IToken set24 = null;
        AstParserRuleReturnScope<CommonTree, IToken> relationalExpression23 = null;

        AstParserRuleReturnScope<CommonTree, IToken> relationalExpression25 = null;

        try 
    	{
    	    {
    	    	root_0 = (CommonTree)adaptor.Nil();

    	    	PushFollow(Follow._relationalExpression_in_equalityExpression262);
    	    	relationalExpression23 = relationalExpression();
    	    	PopFollow();

    	    	adaptor.AddChild(root_0, relationalExpression23.Tree);
    	    	while (true) 
    	    	{
    	    	    int alt7 = 2;
    	    	    int LA7_0 = input.LA(1);

    	    	    if ( (LA7_0 == EQUALS || LA7_0 == NOTEQUALS) )
    	    	    {
    	    	        alt7 = 1;
    	    	    }

    	    	    if (alt7 != 1)
    	    	        break;

    	    	    set24 = (IToken)input.LT(1);
    	    	    set24 = (IToken)input.LT(1);

    	    	    if ( input.LA(1) == EQUALS || input.LA(1) == NOTEQUALS ) 
    	    	    {
    	    	        input.Consume();
    	    	        root_0 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(set24), root_0);
    	    	        state.errorRecovery = false;
    	    	    }
    	    	    else 
    	    	    {
    	    	        MismatchedSetException mse = new MismatchedSetException(null,input);
    	    	        throw mse;
    	    	    }

    	    	    PushFollow(Follow._relationalExpression_in_equalityExpression272);
    	    	    relationalExpression25 = relationalExpression();
    	    	    PopFollow();

    	    	    adaptor.AddChild(root_0, relationalExpression25.Tree);
    	    	}


    	    }

    	    retval.Stop = input.LT(-1);

    	    retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    	    adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
    	}
    	catch (RecognitionException re) 
    	{
    	    ReportError(re);
    	    Recover(input,re);
    	    retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
    	}
    	return retval;
    }
    // $ANTLR end "equalityExpression"

    // $ANTLR start "relationalExpression"
    [GrammarRule("relationalExpression")]
    private AstParserRuleReturnScope<CommonTree, IToken> relationalExpression()
    {   
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = (IToken)input.LT(1);

        CommonTree root_0 = null;

        IToken set27 = null;
        AstParserRuleReturnScope<CommonTree, IToken> additiveExpression26 = null;

        AstParserRuleReturnScope<CommonTree, IToken> additiveExpression28 = null;

        try 
    	{
    	    {
    	    	root_0 = (CommonTree)adaptor.Nil();

    	    	PushFollow(Follow._additiveExpression_in_relationalExpression285);
    	    	additiveExpression26 = additiveExpression();
    	    	PopFollow();

    	    	adaptor.AddChild(root_0, additiveExpression26.Tree);
    	    	while (true) 
    	    	{
    	    	    int alt8 = 2;
    	    	    int LA8_0 = input.LA(1);

    	    	    if ( ((LA8_0 >= GT && LA8_0 <= GTEQ) || (LA8_0 >= LT && LA8_0 <= LTEQ)) )
    	    	    {
    	    	        alt8 = 1;
    	    	    }

    	    	    if (alt8 != 1)
    	    	        break;

    	    	    set27 = (IToken)input.LT(1);
    	    	    set27 = (IToken)input.LT(1);

    	    	    if ( (input.LA(1) >= GT && input.LA(1) <= GTEQ) || (input.LA(1) >= LT && input.LA(1) <= LTEQ) ) 
    	    	    {
    	    	        input.Consume();
    	    	        root_0 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(set27), root_0);
    	    	        state.errorRecovery = false;
    	    	    }
    	    	    else 
    	    	    {
    	    	        MismatchedSetException mse = new MismatchedSetException(null,input);
    	    	        throw mse;
    	    	    }

    	    	    PushFollow(Follow._additiveExpression_in_relationalExpression300);
    	    	    additiveExpression28 = additiveExpression();
    	    	    PopFollow();

    	    	    adaptor.AddChild(root_0, additiveExpression28.Tree);
    	    	}


    	    }

    	    retval.Stop = input.LT(-1);

    	    retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    	    adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
    	}
    	catch (RecognitionException re) 
    	{
    	    ReportError(re);
    	    Recover(input,re);
    	    retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
    	}
    	return retval;
    }
    // $ANTLR end "relationalExpression"

    // $ANTLR start "additiveExpression"
    [GrammarRule("additiveExpression")]
    private AstParserRuleReturnScope<CommonTree, IToken> additiveExpression()
    {   
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = (IToken)input.LT(1);

        CommonTree root_0 = null;

        IToken set30 = null;
        AstParserRuleReturnScope<CommonTree, IToken> multiplicativeExpression29 = null;

        AstParserRuleReturnScope<CommonTree, IToken> multiplicativeExpression31 = null;

        try 
    	{
    	    {
    	    	root_0 = (CommonTree)adaptor.Nil();

    	    	PushFollow(Follow._multiplicativeExpression_in_additiveExpression314);
    	    	multiplicativeExpression29 = multiplicativeExpression();
    	    	PopFollow();

    	    	adaptor.AddChild(root_0, multiplicativeExpression29.Tree);
    	    	while (true) 
    	    	{
    	    	    int alt9 = 2;
    	    	    int LA9_0 = input.LA(1);

    	    	    if ( (LA9_0 == MINUS || LA9_0 == PLUS) )
    	    	    {
    	    	        alt9 = 1;
    	    	    }

    	    	    if (alt9 != 1)
    	    	        break;

    	    	    set30 = (IToken)input.LT(1);
    	    	    set30 = (IToken)input.LT(1);

    	    	    if ( input.LA(1) == MINUS || input.LA(1) == PLUS ) 
    	    	    {
    	    	        input.Consume();
    	    	        root_0 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(set30), root_0);
    	    	        state.errorRecovery = false;
    	    	    }
    	    	    else 
    	    	    {
    	    	        MismatchedSetException mse = new MismatchedSetException(null,input);
    	    	        throw mse;
    	    	    }

    	    	    PushFollow(Follow._multiplicativeExpression_in_additiveExpression325);
    	    	    multiplicativeExpression31 = multiplicativeExpression();
    	    	    PopFollow();

    	    	    adaptor.AddChild(root_0, multiplicativeExpression31.Tree);
    	    	}


    	    }

    	    retval.Stop = input.LT(-1);

    	    retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    	    adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
    	}
    	catch (RecognitionException re) 
    	{
    	    ReportError(re);
    	    Recover(input,re);
    	    retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
    	}
    	return retval;
    }
    // $ANTLR end "additiveExpression"

    // $ANTLR start "multiplicativeExpression"
    [GrammarRule("multiplicativeExpression")]
    private AstParserRuleReturnScope<CommonTree, IToken> multiplicativeExpression()
    {   
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = (IToken)input.LT(1);

        CommonTree root_0 = null;

        IToken set33 = null;
        AstParserRuleReturnScope<CommonTree, IToken> unaryExpression32 = null;

        AstParserRuleReturnScope<CommonTree, IToken> unaryExpression34 = null;

        try 
    	{
    	    {
    	    	root_0 = (CommonTree)adaptor.Nil();

    	    	PushFollow(Follow._unaryExpression_in_multiplicativeExpression340);
    	    	unaryExpression32 = unaryExpression();
    	    	PopFollow();

    	    	adaptor.AddChild(root_0, unaryExpression32.Tree);
    	    	while (true) 
    	    	{
    	    	    int alt10 = 2;
    	    	    int LA10_0 = input.LA(1);

    	    	    if ( (LA10_0 == DIV || (LA10_0 >= MOD && LA10_0 <= MULT) || LA10_0 == POW) )
    	    	    {
    	    	        alt10 = 1;
    	    	    }

    	    	    if (alt10 != 1)
    	    	        break;

    	    	    set33 = (IToken)input.LT(1);
    	    	    set33 = (IToken)input.LT(1);

    	    	    if ( input.LA(1) == DIV || (input.LA(1) >= MOD && input.LA(1) <= MULT) || input.LA(1) == POW ) 
    	    	    {
    	    	        input.Consume();
    	    	        root_0 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(set33), root_0);
    	    	        state.errorRecovery = false;
    	    	    }
    	    	    else 
    	    	    {
    	    	        MismatchedSetException mse = new MismatchedSetException(null,input);
    	    	        throw mse;
    	    	    }

    	    	    PushFollow(Follow._unaryExpression_in_multiplicativeExpression355);
    	    	    unaryExpression34 = unaryExpression();
    	    	    PopFollow();

    	    	    adaptor.AddChild(root_0, unaryExpression34.Tree);
    	    	}


    	    }

    	    retval.Stop = input.LT(-1);

    	    retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    	    adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
    	}
    	catch (RecognitionException re) 
    	{
    	    ReportError(re);
    	    Recover(input,re);
    	    retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
    	}
    	return retval;
    }
    // $ANTLR end "multiplicativeExpression"

    // $ANTLR start "unaryExpression"
    [GrammarRule("unaryExpression")]
    private AstParserRuleReturnScope<CommonTree, IToken> unaryExpression()
    {   
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = (IToken)input.LT(1);

        CommonTree root_0 = null;

        IToken PLUS35 = null;
        IToken MINUS37 = null;
        IToken NEG39 = null;
        IToken NOT40 = null;
        IToken string_literal42 = null;
        IToken string_literal44 = null;
        AstParserRuleReturnScope<CommonTree, IToken> unaryExpression36 = null;

        AstParserRuleReturnScope<CommonTree, IToken> unaryExpression38 = null;

        AstParserRuleReturnScope<CommonTree, IToken> unaryExpression41 = null;

        AstParserRuleReturnScope<CommonTree, IToken> unaryExpression43 = null;

        AstParserRuleReturnScope<CommonTree, IToken> unaryExpression45 = null;

        AstParserRuleReturnScope<CommonTree, IToken> unaryExpression46 = null;

        AstParserRuleReturnScope<CommonTree, IToken> postfixExpression46 = null;


        CommonTree NEG39_tree=null;
        CommonTree NOT40_tree=null;
        CommonTree string_literal42_tree=null;
        CommonTree string_literal44_tree=null;
        RewriteRuleTokenStream stream_PLUS=new RewriteRuleTokenStream(adaptor,"token PLUS");
        RewriteRuleTokenStream stream_MINUS=new RewriteRuleTokenStream(adaptor,"token MINUS");
        RewriteRuleSubtreeStream stream_unaryExpression=new RewriteRuleSubtreeStream(adaptor,"rule unaryExpression");
        try 
    	{
    	    int alt11 = 7;
    	    switch ( input.LA(1) ) 
    	    {
    	    case PLUS:
    	    	{
    	        alt11 = 1;
    	        }
    	        break;
    	    case MINUS:
    	    	{
    	        alt11 = 2;
    	        }
    	        break;
    	    case NEG:
    	    	{
    	        alt11 = 3;
    	        }
    	        break;
    	    case NOT:
    	    	{
    	        alt11 = 4;
    	        }
    	        break;
    	    case 47:
    	    	{
    	        alt11 = 5;
    	        }
    	        break;
    	    case 49:
    	    	{
    	        alt11 = 6;
    	        }
    	        break;
    	    case BOOLEAN:
    	    case CHAR:
    	    case DATETIME:
    	    case FLOAT:
    	    case INTEGER:
    	    case Identifier:
    	    case LPAREN:
    	    case STRING:
    	    	{
    	        alt11 = 7;
    	        }
    	        break;
    		default:
    		    NoViableAltException nvae = new NoViableAltException("", 11, 0, input);

    		    throw nvae;
    	    }

    	    switch (alt11) 
    	    {
    	        case 1 :
    	            {
    	            	PLUS35=(IToken)Match(input,PLUS,Follow._PLUS_in_unaryExpression372);  
    	            	stream_PLUS.Add(PLUS35);

    	            	PushFollow(Follow._unaryExpression_in_unaryExpression374);
    	            	unaryExpression36 = unaryExpression();
    	            	PopFollow();

    	            	stream_unaryExpression.Add(unaryExpression36.Tree);

    	            	// AST REWRITE
    	            	retval.Tree = root_0;
    	            	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

    	            	root_0 = (CommonTree)adaptor.Nil();
    	            	{
    	            	    {
    	            	    CommonTree root_1 = (CommonTree)adaptor.Nil();
    	            	    root_1 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(UNARY_PLUS, "UNARY_PLUS"), root_1);

    	            	    adaptor.AddChild(root_1, stream_unaryExpression.NextTree());

    	            	    adaptor.AddChild(root_0, root_1);
    	            	    }

    	            	}

    	            	retval.Tree = root_0;retval.Tree = root_0;
    	            }
    	            break;
    	        case 2 :
    	            {
    	            	MINUS37=(IToken)Match(input,MINUS,Follow._MINUS_in_unaryExpression392);  
    	            	stream_MINUS.Add(MINUS37);

    	            	PushFollow(Follow._unaryExpression_in_unaryExpression394);
    	            	unaryExpression38 = unaryExpression();
    	            	PopFollow();

    	            	stream_unaryExpression.Add(unaryExpression38.Tree);

    	            	// AST REWRITE
    	            	retval.Tree = root_0;
    	            	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

    	            	root_0 = (CommonTree)adaptor.Nil();
    	            	{
    	            	    {
    	            	    CommonTree root_1 = (CommonTree)adaptor.Nil();
    	            	    root_1 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(UNARY_MINUS, "UNARY_MINUS"), root_1);

    	            	    adaptor.AddChild(root_1, stream_unaryExpression.NextTree());

    	            	    adaptor.AddChild(root_0, root_1);
    	            	    }

    	            	}

    	            	retval.Tree = root_0;retval.Tree = root_0;
    	            }
    	            break;
    	        case 3 :
    	            {
    	            	root_0 = (CommonTree)adaptor.Nil();

    	            	NEG39=(IToken)Match(input,NEG,Follow._NEG_in_unaryExpression407); 
    	            	NEG39_tree = (CommonTree)adaptor.Create(NEG39);
    	            	adaptor.AddChild(root_0, NEG39_tree);

    	            	PushFollow(Follow._unaryExpression_in_unaryExpression409);
    	            	unaryExpression41 = unaryExpression();
    	            	PopFollow();

    	            	adaptor.AddChild(root_0, unaryExpression41.Tree);

    	            }
    	            break;
    	        case 4 :
    	            {
    	            	root_0 = (CommonTree)adaptor.Nil();

    	            	NOT40=(IToken)Match(input,NOT,Follow._NOT_in_unaryExpression416); 
    	            	NOT40_tree = (CommonTree)adaptor.Create(NOT40);
    	            	adaptor.AddChild(root_0, NOT40_tree);

    	            	PushFollow(Follow._unaryExpression_in_unaryExpression418);
    	            	unaryExpression43 = unaryExpression();
    	            	PopFollow();

    	            	adaptor.AddChild(root_0, unaryExpression43.Tree);

    	            }
    	            break;
    	        case 5 :
    	            {
    	            	root_0 = (CommonTree)adaptor.Nil();

    	            	string_literal42=(IToken)Match(input,47,Follow._47_in_unaryExpression428); 
    	            	string_literal42_tree = (CommonTree)adaptor.Create(string_literal42);
    	            	adaptor.AddChild(root_0, string_literal42_tree);

    	            	PushFollow(Follow._unaryExpression_in_unaryExpression430);
    	            	unaryExpression45 = unaryExpression();
    	            	PopFollow();

    	            	adaptor.AddChild(root_0, unaryExpression45.Tree);

    	            }
    	            break;
    	        case 6 :
    	            {
    	            	root_0 = (CommonTree)adaptor.Nil();

    	            	string_literal44=(IToken)Match(input,49,Follow._49_in_unaryExpression440); 
    	            	string_literal44_tree = (CommonTree)adaptor.Create(string_literal44);
    	            	adaptor.AddChild(root_0, string_literal44_tree);

    	            	PushFollow(Follow._unaryExpression_in_unaryExpression442);
    	            	unaryExpression46 = unaryExpression();
    	            	PopFollow();

    	            	adaptor.AddChild(root_0, unaryExpression46.Tree);

    	            }
    	            break;
    	        case 7 :
    	            {
    	            	root_0 = (CommonTree)adaptor.Nil();

    	            	PushFollow(Follow._postfixExpression_in_unaryExpression452);
    	            	postfixExpression46 = postfixExpression();
    	            	PopFollow();

    	            	adaptor.AddChild(root_0, postfixExpression46.Tree);

    	            }
    	            break;

    	    }
    	    retval.Stop = input.LT(-1);

    	    retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    	    adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
    	}
    	catch (RecognitionException re) 
    	{
    	    ReportError(re);
    	    Recover(input,re);
    	    retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
    	}
    	return retval;
    }
    // $ANTLR end "unaryExpression"

    // $ANTLR start "postfixExpression"
    [GrammarRule("postfixExpression")]
    private AstParserRuleReturnScope<CommonTree, IToken> postfixExpression()
    {   
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = (IToken)input.LT(1);

        CommonTree root_0 = null;

        IToken string_literal48 = null;
        IToken Identifier49 = null;
        IToken LBRACK50 = null;
        IToken RBRACK52 = null;
        IToken set53 = null;
        AstParserRuleReturnScope<CommonTree, IToken> primaryExpression47 = null;

        AstParserRuleReturnScope<CommonTree, IToken> expressionListExpression51 = null;


        CommonTree string_literal48_tree=null;
        CommonTree Identifier49_tree=null;
        CommonTree LBRACK50_tree=null;

        try 
    	{
    	    {
    	    	root_0 = (CommonTree)adaptor.Nil();

    	    	PushFollow(Follow._primaryExpression_in_postfixExpression468);
    	    	primaryExpression47 = primaryExpression();
    	    	PopFollow();

    	    	adaptor.AddChild(root_0, primaryExpression47.Tree);
    	    	while (true) 
    	    	{
    	    	    int alt12 = 4;
    	    	    switch ( input.LA(1) ) 
    	    	    {
    	    	    case 50:
    	    	    	{
    	    	        alt12 = 1;
    	    	        }
    	    	        break;
    	    	    case LBRACK:
    	    	    	{
    	    	        alt12 = 2;
    	    	        }
    	    	        break;

    	    	    }

    	    	    if (alt12 == 4)
    	    	        break;

    	    	    switch (alt12) 
    		    {
    			case 1 :
    			    {
    			    	string_literal48=(IToken)Match(input,50,Follow._50_in_postfixExpression492); 
    			    	string_literal48_tree = (CommonTree)adaptor.Create(string_literal48);
    			    	root_0 = (CommonTree)adaptor.BecomeRoot(string_literal48_tree, root_0);

    			    	Identifier49=(IToken)Match(input,Identifier,Follow._Identifier_in_postfixExpression495); 
    			    	Identifier49_tree = (CommonTree)adaptor.Create(Identifier49);
    			    	adaptor.AddChild(root_0, Identifier49_tree);

    			    }
    			    break;
    			case 2 :
    			    {
    			    	LBRACK50=(IToken)Match(input,LBRACK,Follow._LBRACK_in_postfixExpression503); 
    			    	LBRACK50_tree = (CommonTree)adaptor.Create(LBRACK50);
    			    	root_0 = (CommonTree)adaptor.BecomeRoot(LBRACK50_tree, root_0);

    			    	PushFollow(Follow._expressionListExpression_in_postfixExpression506);
    			    	expressionListExpression51 = expressionListExpression();
    			    	PopFollow();

    			    	adaptor.AddChild(root_0, expressionListExpression51.Tree);
    			    	RBRACK52=(IToken)Match(input,RBRACK,Follow._RBRACK_in_postfixExpression508); 

    			    }
    			    break;
    	    	    }
    	    	}

    	    	int alt13 = 2;
    	    	int LA13_0 = input.LA(1);

    	    	if ( (LA13_0 == 47 || LA13_0 == 49) )
    	    	{
    	    	    alt13 = 1;
    	    	}
    	    	switch (alt13) 
    	    	{
    	    	    case 1 :
    	    	        {
    	    	        	set53 = (IToken)input.LT(1);
    	    	        	if ( input.LA(1) == 47 || input.LA(1) == 49 ) 
    	    	        	{
    	    	        	    input.Consume();
    	    	        	    adaptor.AddChild(root_0, (CommonTree)adaptor.Create(set53));
    	    	        	    state.errorRecovery = false;
    	    	        	}
    	    	        	else 
    	    	        	{
    	    	        	    MismatchedSetException mse = new MismatchedSetException(null,input);
    	    	        	    throw mse;
    	    	        	}


    	    	        }
    	    	        break;

    	    	}


    	    }

    	    retval.Stop = input.LT(-1);

    	    retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    	    adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
    	}
    	catch (RecognitionException re) 
    	{
    	    ReportError(re);
    	    Recover(input,re);
    	    retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
    	}
    	return retval;
    }
    // $ANTLR end "postfixExpression"

    // $ANTLR start "expressionListExpression"
    [GrammarRule("expressionListExpression")]
    private AstParserRuleReturnScope<CommonTree, IToken> expressionListExpression()
    {   
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = (IToken)input.LT(1);

        CommonTree root_0 = null;

        IToken char_literal55 = null;
        AstParserRuleReturnScope<CommonTree, IToken> logicalOrExpression54 = null;

        AstParserRuleReturnScope<CommonTree, IToken> logicalOrExpression56 = null;


        CommonTree char_literal55_tree=null;

        try 
    	{
    	    {
    	    	root_0 = (CommonTree)adaptor.Nil();

    	    	PushFollow(Follow._logicalOrExpression_in_expressionListExpression576);
    	    	logicalOrExpression54 = logicalOrExpression();
    	    	PopFollow();

    	    	adaptor.AddChild(root_0, logicalOrExpression54.Tree);
    	    	while (true) 
    	    	{
    	    	    int alt14 = 2;
    	    	    int LA14_0 = input.LA(1);

    	    	    if ( (LA14_0 == 48) )
    	    	    {
    	    	        alt14 = 1;
    	    	    }

    	    	    if (alt14 != 1)
    	    	        break;

    	    	    char_literal55=(IToken)Match(input,48,Follow._48_in_expressionListExpression579); 
    	    	    char_literal55_tree = (CommonTree)adaptor.Create(char_literal55);
    	    	    adaptor.AddChild(root_0, char_literal55_tree);

    	    	    PushFollow(Follow._logicalOrExpression_in_expressionListExpression581);
    	    	    logicalOrExpression56 = logicalOrExpression();
    	    	    PopFollow();

    	    	    adaptor.AddChild(root_0, logicalOrExpression56.Tree);
    	    	}


    	    }

    	    retval.Stop = input.LT(-1);

    	    retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    	    adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
    	}
    	catch (RecognitionException re) 
    	{
    	    ReportError(re);
    	    Recover(input,re);
    	    retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
    	}
    	return retval;
    }
    // $ANTLR end "expressionListExpression"

    // $ANTLR start "primaryExpression"
    [GrammarRule("primaryExpression")]
    private AstParserRuleReturnScope<CommonTree, IToken> primaryExpression()
    {   
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = (IToken)input.LT(1);

        CommonTree root_0 = null;

        IToken Identifier57 = null;
        IToken LPAREN59 = null;
        IToken RPAREN61 = null;
        IToken Identifier62 = null;
        IToken LPAREN63 = null;
        IToken RPAREN65 = null;
        AstParserRuleReturnScope<CommonTree, IToken> constant58 = null;

        AstParserRuleReturnScope<CommonTree, IToken> logicalOrExpression60 = null;

        AstParserRuleReturnScope<CommonTree, IToken> expressionListExpression64 = null;


        CommonTree Identifier57_tree=null;
        RewriteRuleTokenStream stream_RPAREN=new RewriteRuleTokenStream(adaptor,"token RPAREN");
        RewriteRuleTokenStream stream_Identifier=new RewriteRuleTokenStream(adaptor,"token Identifier");
        RewriteRuleTokenStream stream_LPAREN=new RewriteRuleTokenStream(adaptor,"token LPAREN");
        RewriteRuleSubtreeStream stream_expressionListExpression=new RewriteRuleSubtreeStream(adaptor,"rule expressionListExpression");
        try 
    	{
    	    int alt15 = 4;
    	    switch ( input.LA(1) ) 
    	    {
    	    case Identifier:
    	    	{
    	        int LA15_1 = input.LA(2);

    	        if ( (LA15_1 == LPAREN) )
    	        {
    	            alt15 = 4;
    	        }
    	        else if ( (LA15_1 == EOF || LA15_1 == AND || (LA15_1 >= DIV && LA15_1 <= EQUALS) || (LA15_1 >= GT && LA15_1 <= GTEQ) || LA15_1 == IF || (LA15_1 >= LAND && LA15_1 <= LOR) || (LA15_1 >= LT && LA15_1 <= MULT) || LA15_1 == NOTEQUALS || (LA15_1 >= OR && LA15_1 <= PLUS) || LA15_1 == POW || (LA15_1 >= RBRACK && LA15_1 <= RPAREN) || (LA15_1 >= 47 && LA15_1 <= 51)) )
    	        {
    	            alt15 = 1;
    	        }
    	        else 
    	        {
    	            NoViableAltException nvae = new NoViableAltException("", 15, 1, input);

    	            throw nvae;
    	        }
    	        }
    	        break;
    	    case BOOLEAN:
    	    case CHAR:
    	    case DATETIME:
    	    case FLOAT:
    	    case INTEGER:
    	    case STRING:
    	    	{
    	        alt15 = 2;
    	        }
    	        break;
    	    case LPAREN:
    	    	{
    	        alt15 = 3;
    	        }
    	        break;
    		default:
    		    {
    		    NoViableAltException nvae = new NoViableAltException("", 15, 0, input);

    		    throw nvae;
    		    }
    	    }

    	    switch (alt15) 
    	    {
    	        case 1 :
    	            {
    	            	root_0 = (CommonTree)adaptor.Nil();

    	            	Identifier57=(IToken)Match(input,Identifier,Follow._Identifier_in_primaryExpression594); 
    	            	Identifier57_tree = (CommonTree)adaptor.Create(Identifier57);
    	            	adaptor.AddChild(root_0, Identifier57_tree);

    	            }
    	            break;
    	        case 2 :
    	            {
    	            	root_0 = (CommonTree)adaptor.Nil();

    	            	PushFollow(Follow._constant_in_primaryExpression599);
    	            	constant58 = constant();
    	            	PopFollow();

    	            	adaptor.AddChild(root_0, constant58.Tree);

    	            }
    	            break;
    	        case 3 :
    	            {
    	            	root_0 = (CommonTree)adaptor.Nil();

    	            	LPAREN59=(IToken)Match(input,LPAREN,Follow._LPAREN_in_primaryExpression604); 

    	            	PushFollow(Follow._logicalOrExpression_in_primaryExpression607);
    	            	logicalOrExpression60 = logicalOrExpression();
    	            	PopFollow();

    	            	adaptor.AddChild(root_0, logicalOrExpression60.Tree);
    	            	RPAREN61=(IToken)Match(input,RPAREN,Follow._RPAREN_in_primaryExpression609); 

    	            }
    	            break;
    	        case 4 :
    	            {
    	            	Identifier62=(IToken)Match(input,Identifier,Follow._Identifier_in_primaryExpression615);  
    	            	stream_Identifier.Add(Identifier62);

    	            	LPAREN63=(IToken)Match(input,LPAREN,Follow._LPAREN_in_primaryExpression617);  
    	            	stream_LPAREN.Add(LPAREN63);

    	            	PushFollow(Follow._expressionListExpression_in_primaryExpression619);
    	            	expressionListExpression64 = expressionListExpression();
    	            	PopFollow();

    	            	stream_expressionListExpression.Add(expressionListExpression64.Tree);
    	            	RPAREN65=(IToken)Match(input,RPAREN,Follow._RPAREN_in_primaryExpression621);  
    	            	stream_RPAREN.Add(RPAREN65);



    	            	// AST REWRITE
    	            	retval.Tree = root_0;
    	            	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

    	            	root_0 = (CommonTree)adaptor.Nil();
    	            	{
    	            	    {
    	            	    CommonTree root_1 = (CommonTree)adaptor.Nil();
    	            	    root_1 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(CALL, "CALL"), root_1);

    	            	    adaptor.AddChild(root_1, stream_Identifier.NextNode());
    	            	    adaptor.AddChild(root_1, stream_expressionListExpression.NextTree());

    	            	    adaptor.AddChild(root_0, root_1);
    	            	    }

    	            	}

    	            	retval.Tree = root_0;retval.Tree = root_0;
    	            }
    	            break;

    	    }
    	    retval.Stop = input.LT(-1);

    	    retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    	    adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
    	}
    	catch (RecognitionException re) 
    	{
    	    ReportError(re);
    	    Recover(input,re);
    	    retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
    	}
    	return retval;
    }
    // $ANTLR end "primaryExpression"

    // $ANTLR start "constant"
    [GrammarRule("constant")]
    private AstParserRuleReturnScope<CommonTree, IToken> constant()
    {   
        AstParserRuleReturnScope<CommonTree, IToken> retval = new AstParserRuleReturnScope<CommonTree, IToken>();
        retval.Start = (IToken)input.LT(1);

        CommonTree root_0 = null;

        IToken set66 = null;

        try 
    	{
    	    {
    	    	root_0 = (CommonTree)adaptor.Nil();

    	    	set66 = (IToken)input.LT(1);
    	    	if ( input.LA(1) == BOOLEAN || (input.LA(1) >= CHAR && input.LA(1) <= DATETIME) || input.LA(1) == FLOAT || input.LA(1) == INTEGER || input.LA(1) == STRING ) 
    	    	{
    	    	    input.Consume();
    	    	    adaptor.AddChild(root_0, (CommonTree)adaptor.Create(set66));
    	    	    state.errorRecovery = false;
    	    	}
    	    	else 
    	    	{
    	    	    MismatchedSetException mse = new MismatchedSetException(null,input);
    	    	    throw mse;
    	    	}


    	    }

    	    retval.Stop = input.LT(-1);

    	    retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    	    adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
    	}
    	catch (RecognitionException re) 
    	{
    	    ReportError(re);
    	    Recover(input,re);
    	    retval.Tree = (CommonTree)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
    	}
    	return retval;
    }
    // $ANTLR end "constant"
    #endregion Rules


    #region Follow sets
    private static class Follow
    {
        public static readonly BitSet _conditionalExpression_in_expression95 = new BitSet(new ulong[]{0x0UL});
        public static readonly BitSet _EOF_in_expression97 = new BitSet(new ulong[]{0x2UL});
        public static readonly BitSet _logicalOrExpression_in_conditionalExpression110 = new BitSet(new ulong[]{0x20002UL});
        public static readonly BitSet _IF_in_conditionalExpression114 = new BitSet(new ulong[]{0x28404648C21A0UL});
        public static readonly BitSet _conditionalExpression_in_conditionalExpression117 = new BitSet(new ulong[]{0x400UL});
        public static readonly BitSet _ELSE_in_conditionalExpression119 = new BitSet(new ulong[]{0x28404648C21A0UL});
        public static readonly BitSet _conditionalExpression_in_conditionalExpression122 = new BitSet(new ulong[]{0x2UL});
        public static readonly BitSet _logicalAndExpression_in_logicalOrExpression137 = new BitSet(new ulong[]{0x400002UL});
        public static readonly BitSet _LOR_in_logicalOrExpression140 = new BitSet(new ulong[]{0x28404648C21A0UL});
        public static readonly BitSet _logicalAndExpression_in_logicalOrExpression143 = new BitSet(new ulong[]{0x400002UL});
        public static readonly BitSet _equalityExpression_in_logicalAndExpression158 = new BitSet(new ulong[]{0x100002UL});
        public static readonly BitSet _LAND_in_logicalAndExpression161 = new BitSet(new ulong[]{0x28404648C21A0UL});
        public static readonly BitSet _equalityExpression_in_logicalAndExpression164 = new BitSet(new ulong[]{0x100002UL});
        public static readonly BitSet _exclusiveOrExpression_in_inclusiveOrExpression183 = new BitSet(new ulong[]{0x200000002UL});
        public static readonly BitSet _OR_in_inclusiveOrExpression187 = new BitSet(new ulong[]{0x28404648C21A0UL});
        public static readonly BitSet _exclusiveOrExpression_in_inclusiveOrExpression189 = new BitSet(new ulong[]{0x200000002UL});
        public static readonly BitSet _andExpression_in_exclusiveOrExpression211 = new BitSet(new ulong[]{0x8000000000002UL});
        public static readonly BitSet _51_in_exclusiveOrExpression215 = new BitSet(new ulong[]{0x28404648C21A0UL});
        public static readonly BitSet _andExpression_in_exclusiveOrExpression217 = new BitSet(new ulong[]{0x8000000000002UL});
        public static readonly BitSet _equalityExpression_in_andExpression239 = new BitSet(new ulong[]{0x12UL});
        public static readonly BitSet _AND_in_andExpression243 = new BitSet(new ulong[]{0x28404648C21A0UL});
        public static readonly BitSet _equalityExpression_in_andExpression245 = new BitSet(new ulong[]{0x12UL});
        public static readonly BitSet _relationalExpression_in_equalityExpression262 = new BitSet(new ulong[]{0x80000802UL});
        public static readonly BitSet _set_in_equalityExpression265 = new BitSet(new ulong[]{0x28404648C21A0UL});
        public static readonly BitSet _relationalExpression_in_equalityExpression272 = new BitSet(new ulong[]{0x80000802UL});
        public static readonly BitSet _additiveExpression_in_relationalExpression285 = new BitSet(new ulong[]{0x300C002UL});
        public static readonly BitSet _set_in_relationalExpression289 = new BitSet(new ulong[]{0x28404648C21A0UL});
        public static readonly BitSet _additiveExpression_in_relationalExpression300 = new BitSet(new ulong[]{0x300C002UL});
        public static readonly BitSet _multiplicativeExpression_in_additiveExpression314 = new BitSet(new ulong[]{0x404000002UL});
        public static readonly BitSet _set_in_additiveExpression318 = new BitSet(new ulong[]{0x28404648C21A0UL});
        public static readonly BitSet _multiplicativeExpression_in_additiveExpression325 = new BitSet(new ulong[]{0x404000002UL});
        public static readonly BitSet _unaryExpression_in_multiplicativeExpression340 = new BitSet(new ulong[]{0x2018000202UL});
        public static readonly BitSet _set_in_multiplicativeExpression344 = new BitSet(new ulong[]{0x28404648C21A0UL});
        public static readonly BitSet _unaryExpression_in_multiplicativeExpression355 = new BitSet(new ulong[]{0x2018000202UL});
        public static readonly BitSet _PLUS_in_unaryExpression372 = new BitSet(new ulong[]{0x28404648C21A0UL});
        public static readonly BitSet _unaryExpression_in_unaryExpression374 = new BitSet(new ulong[]{0x2UL});
        public static readonly BitSet _MINUS_in_unaryExpression392 = new BitSet(new ulong[]{0x28404648C21A0UL});
        public static readonly BitSet _unaryExpression_in_unaryExpression394 = new BitSet(new ulong[]{0x2UL});
        public static readonly BitSet _NEG_in_unaryExpression407 = new BitSet(new ulong[]{0x28404648C21A0UL});
        public static readonly BitSet _unaryExpression_in_unaryExpression409 = new BitSet(new ulong[]{0x2UL});
        public static readonly BitSet _NOT_in_unaryExpression416 = new BitSet(new ulong[]{0x28404648C21A0UL});
        public static readonly BitSet _unaryExpression_in_unaryExpression418 = new BitSet(new ulong[]{0x2UL});
        public static readonly BitSet _47_in_unaryExpression428 = new BitSet(new ulong[]{0x28404648C21A0UL});
        public static readonly BitSet _unaryExpression_in_unaryExpression430 = new BitSet(new ulong[]{0x2UL});
        public static readonly BitSet _49_in_unaryExpression440 = new BitSet(new ulong[]{0x28404648C21A0UL});
        public static readonly BitSet _unaryExpression_in_unaryExpression442 = new BitSet(new ulong[]{0x2UL});
        public static readonly BitSet _postfixExpression_in_unaryExpression452 = new BitSet(new ulong[]{0x2UL});
        public static readonly BitSet _primaryExpression_in_postfixExpression468 = new BitSet(new ulong[]{0x6800000200002UL});
        public static readonly BitSet _50_in_postfixExpression492 = new BitSet(new ulong[]{0x80000UL});
        public static readonly BitSet _Identifier_in_postfixExpression495 = new BitSet(new ulong[]{0x6800000200002UL});
        public static readonly BitSet _LBRACK_in_postfixExpression503 = new BitSet(new ulong[]{0x28404648C21A0UL});
        public static readonly BitSet _expressionListExpression_in_postfixExpression506 = new BitSet(new ulong[]{0x10000000000UL});
        public static readonly BitSet _RBRACK_in_postfixExpression508 = new BitSet(new ulong[]{0x6800000200002UL});
        public static readonly BitSet _logicalOrExpression_in_expressionListExpression576 = new BitSet(new ulong[]{0x1000000000002UL});
        public static readonly BitSet _48_in_expressionListExpression579 = new BitSet(new ulong[]{0x28404648C21A0UL});
        public static readonly BitSet _logicalOrExpression_in_expressionListExpression581 = new BitSet(new ulong[]{0x1000000000002UL});
        public static readonly BitSet _Identifier_in_primaryExpression594 = new BitSet(new ulong[]{0x2UL});
        public static readonly BitSet _constant_in_primaryExpression599 = new BitSet(new ulong[]{0x2UL});
        public static readonly BitSet _LPAREN_in_primaryExpression604 = new BitSet(new ulong[]{0x28404648C21A0UL});
        public static readonly BitSet _logicalOrExpression_in_primaryExpression607 = new BitSet(new ulong[]{0x20000000000UL});
        public static readonly BitSet _RPAREN_in_primaryExpression609 = new BitSet(new ulong[]{0x2UL});
        public static readonly BitSet _Identifier_in_primaryExpression615 = new BitSet(new ulong[]{0x800000UL});
        public static readonly BitSet _LPAREN_in_primaryExpression617 = new BitSet(new ulong[]{0x28404648C21A0UL});
        public static readonly BitSet _expressionListExpression_in_primaryExpression619 = new BitSet(new ulong[]{0x20000000000UL});
        public static readonly BitSet _RPAREN_in_primaryExpression621 = new BitSet(new ulong[]{0x2UL});
    }
    #endregion Follow sets
}
