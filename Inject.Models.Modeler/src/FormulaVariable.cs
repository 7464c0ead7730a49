/*
 * A named link from a formula to a model variable, stored as the variable's Uid so it serializes
 * to XML. The variable, its owning classifier and the qualified name are looked up through the
 * owning Formula's model on each access.
 */
using System;
using System.Xml.Serialization;
using Framework;
using Framework.Collections;
using Inject.Models;

namespace Inject.Models.Modeler
{
    public class FormulaVariable : ModelElement<FormulaVariable>
    {
        public Guid                 VariableUid { get; set; }
        
        [XmlIgnore]
        public Formula              Formula     { get; set; }
        [XmlIgnore]
        public IModelClassifier     Parent      { get { return (Variable as Row) != null ? (Variable as Row).Table : (Variable as Property).Classifier; } }
        [XmlIgnore]
        public IVariable            Variable    { get { return Formula.Model.Find<IVariable>(VariableUid); } set { if (VariableUid != value.Uid) { VariableUid = value.Uid; } } }
        [XmlIgnore]
        public string               QualifiedName { get { return string.Format("{0}.{1}", Parent.Name, Variable.Name); } }

        protected override FormulaVariable DoClone()
        {
            // The clone keeps the Uid and the name but not Formula;
            // FormulaVariableCollection.InsertItem sets Formula when the clone is added to a
            // collection.
            return new FormulaVariable()
            {
                VariableUid = VariableUid,
                Name = Name
            };
        }

        public override string ToString()
        {
            return QualifiedName;
        }
    }
}
