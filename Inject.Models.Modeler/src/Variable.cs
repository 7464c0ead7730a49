/*
 * A row that carries a text label and reports its row type as Variable. Both its public Clone and
 * the DoClone override build a copy through the protected copy constructor.
 */
using System;
using System.Xml.Serialization;
using Framework;

namespace Inject.Models.Modeler
{
    public class Variable : Row, ICloneable<Variable>
    {
        public override RowType RowType
        {
            get { return RowType.Variable; }
        }
        public override bool IsReadOnly { get; set; }

        public string Label { get; set; }

        public Variable()
        {
            
        }
        /// <summary>
        /// The base constructor copies the row state first, then the label is copied.
        /// </summary>
        protected Variable(Variable variable)
            : base(variable)
        {
            this.Label = variable.Label;

        }

        public Variable Clone()
        {
            return new Variable(this);
        }


        protected override Row DoClone()
        {
            return new Variable(this);
        }
    }
}
