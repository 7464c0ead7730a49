using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Linq;
using System;
using Framework;

namespace Inject.Models.Modeler
{
    /// <summary>
    /// Formula edited as a token list with a token caret and a matching character caret; Text is
    /// always the concatenated tokens after an edit.
    /// </summary>
    public abstract class Formula :ICloneable<Formula>
    {
        const string VariablePrefix = "V";

        readonly FormulaVariableCollection _Variables;
        readonly List<string> _Tokens;
        int _TokenCaret;

        [XmlIgnore]
        int _CaretIndex;

        public Formula()
        {
            _Variables = new FormulaVariableCollection(this);
            _Tokens    = new List<string>();
        }

        /// <summary>
        /// Text is set before Build so the tokens come from the copied text.
        /// </summary>
        protected Formula(Formula formula) : this()
        {
            Text       = formula.Text;
            _Variables = new FormulaVariableCollection(this, formula.Variables);
 
            Build();
        }

        [XmlIgnore]
        public abstract Model Model { get; }

        protected abstract Formula DoClone();

        public string Text { get; set; }

        public FormulaVariableCollection Variables { get { return _Variables; } }

        /// <summary>
        /// Rebuilds tokens on first access when text exists but no tokens are held yet.
        /// </summary>
        [XmlIgnore] 
        private List<string> Tokens { get { if (_Tokens.Count == 0 && !string.IsNullOrEmpty(Text)) Build(); return _Tokens; } }            
     
        [XmlIgnore]
        public bool UpdateMode { get; set; }

        [XmlIgnore]
        int TokenCount { get { return _Tokens.Count; } }

        /// <summary>
        /// Keeps the character caret in step with every token caret change.
        /// </summary>
        [XmlIgnore]
        int TokenCaret { get { return _TokenCaret; } set { if (_TokenCaret != value) { _TokenCaret = value; UpdateCaretIndex(); } } }
    
        public int CaretIndex
        {
            get { return _CaretIndex; }
            // Ignored in update mode. Snaps to a token edge: with tokens "V1","+","2" and value 3,
            // the token caret lands after "+".
            set 
            { 
                if (UpdateMode || _CaretIndex == value)
                {
                    return;
                }

                _CaretIndex = value;

                int index = 0;
                int length = 0;

                for (; index < TokenCount && length < value; length += Tokens[index].Length, index++);

                TokenCaret = index;
            }
        }

        [XmlIgnore]
        public bool InsertMode { get; set; }

        /// <summary>
        /// Retokenizes Text and puts the caret at the end.
        /// </summary>
        public void Build()
        {
            if (_Tokens.Count > 0)
            {
                _Tokens.Clear();
            }

            if (!string.IsNullOrEmpty(Text))
            {
                _Tokens.AddRange(new FormulaBuilder(this).Build());
            }

            TokenCaret = TokenCount;
        }

        public void Reset()
        {
            Text = string.Empty;

            if (Variables.Count > 0)
            {
                Variables.Clear();
            }

            if (Tokens.Count > 0)
            {
                Tokens.Clear();
            }
           
            TokenCaret  = 0;
            CaretIndex  = 0;
        }

        /// <summary>
        /// In insert mode the token under the caret is overwritten; otherwise the input goes before
        /// the caret and the caret moves past it.
        /// </summary>
        public void Push(string input)
        {
            var tokens = Tokens;

            if (!CanPush())
            {
                return;
            }

            if (InsertMode)
            {
                tokens[TokenCaret] = input;

                Merge(tokens);
                UpdateCaretIndex();
            }
            else
            {
                tokens.Insert(TokenCaret, input);

                TokenCaret += 1;

                Merge(tokens);
            }
        }

        /// <summary>
        /// Overwriting needs a token under the caret.
        /// </summary>
        public bool CanPush()
        {
           return !InsertMode || TokenCaret < TokenCount; 
        }

        /// <summary>
        /// Removes the token before the caret; variables no longer named by any token are dropped.
        /// </summary>
        public void Back()
        {
            var tokens = Tokens;

            if (CanBack())
            {
                TokenCaret -= 1;

                tokens.RemoveAt(TokenCaret);

                Merge(tokens);
                Purge(tokens);
            }
        }

        public bool CanBack()
        {
            return TokenCount > 0 && TokenCaret > 0 && TokenCaret <= TokenCount;
        }

        public void Delete()
        {
            var tokens = Tokens;

            if (CanDelete())
            {      
                tokens.RemoveAt(TokenCaret);

                Merge(tokens);
                Purge(tokens);
                UpdateCaretIndex();
            }
        }

        public bool CanDelete()
        {
            return TokenCount > 0 && TokenCaret < TokenCount;
        }

        public bool AppendVariable(string variableName)
        {
            if (string.IsNullOrEmpty(variableName))
            {
                return false;
            }

            Push(variableName);

            return true;
        }

        public bool AppendReference(AtomReference reference)
        {
            if (reference == null)
            {
                return false;
            }

            Push(MakeVariable(reference));

            return true;
        }

        /// <summary>
        /// Writes name[i,j,...]; for indexers 2 and 3 the result is V1[2,3].
        /// </summary>
        public bool AppendArray(AtomReference reference, params int[] indexers)
        {
            if (reference == null || indexers == null || indexers.Length == 0)
            {
                return false;
            }

            var indexCount = indexers.Length;
            var builder    = new StringBuilder();
        
            builder.Append(indexers[0]);

            for (var i = 1; i < indexCount; i++)
            {
                builder.AppendFormat(",{0}", indexers[i]);
            }

            Push(string.Format("{0}[{1}]", MakeVariable(reference), builder.ToString()));

            return true;
        }

        /// <summary>
        /// Nests functions with the first name outermost: names f,g give f(g(V1)).
        /// </summary>
        public bool AppendFunction(string[] functionNames, AtomReference reference)
        {
            if (functionNames == null || functionNames.Length == 0 ||  reference == null)
            {
                return false;
            }

            var count = functionNames.Length;
            var variable = string.Empty;
            
            for (var i = count - 1; i >= 0; i--)
            {
                if (i == count - 1)
                {
                    variable = string.Format("{0}({1})", functionNames[i], MakeVariable(reference));
                }
                else
                {
                    variable = string.Format("{0}({1})", functionNames[i], variable);
                }
            }

            Push(variable);

            return true;
        }

        private void Merge(List<string> tokens)
        {
            StringBuilder text = new StringBuilder();

            foreach (string s in tokens)
            {
                text.Append(s);
            }

            Text = text.ToString();
        }

        private void Purge(List<string> tokens)
        {
            for (int i = Variables.Count -1 ; i >= 0; i--)
            {
                FormulaVariable var = Variables[i];

                // Only whole-token matches keep a variable; a name used inside a larger token does
                // not.
                if (tokens.Count(s => s == var.Name) == 0)
                {
                    Variables.Remove(var);
                }
            }
        }

        /// <summary>
        /// Picks the first V-name not contained in any token; count+1 tries always find one because
        /// each variable blocks at most one name.
        /// </summary>
        private string GetVariableName()
        {
            var count = Variables.Count;
            var tokens = Tokens;
            
            for (var i = 0; i <= count; i++)
            {
                var variable = string.Format("{0}{1}", VariablePrefix, (i + 1));

                if (!tokens.Any(t => t.Contains(variable)))
                {
                    return variable;
                }
            }

            return string.Format("{0}{1}", VariablePrefix, (count + 1));
        }

        /// <summary>
        /// One variable per referenced Uid; reuses its name. Relative index 0 is written as the
        /// bare name, others as name[index].
        /// </summary>
        private string MakeVariable(AtomReference reference)
        {
            var variable = Variables.Where(v => v.VariableUid == reference.Variable.Uid).SingleOrDefault();

            if (variable == null)
            {
                variable = new FormulaVariable { VariableUid = reference.Variable.Uid, Name = GetVariableName() };

                Variables.Add(variable);
            }

            return (reference.ReferenceType  == ReferenceType.None || (reference.ReferenceType == ReferenceType.Relative && reference.Index == 0)) ? 
                variable.Name : string.Format("{0}[{1}]", variable.Name, reference.Index);
        }

        /// <summary>
        /// Sum of token lengths before the token caret.
        /// </summary>
        private void UpdateCaretIndex()
        {
            int index = 0;

            for (int i = 0; i < TokenCaret; i++)
            {
                index += Tokens[i].Length;
            }

            CaretIndex = index;
        }

        public void EndCaretPosition()
        {
            TokenCaret = TokenCount;
        }

        public void HomeCaretPosition()
        {
            TokenCaret = 0;
        }

        public void ChangeCaretPosition(int move)
        {
            if (CanChangeCaretPosition(move))
            {
                TokenCaret += move;
            }
        }

        public bool CanChangeCaretPosition(int move)
        {
            int index = TokenCaret + move;
            return index >= 0 && index <= TokenCount;
        }

        public override string ToString()
        {
            return new FormulaWriter(this).Write();
        }

        public Formula Clone()
        {
            return DoClone();
        }
    }
}
