/*
 * Common base for the schema graph view models. It owns the SchemaGraph, a toolbar of commands and
 * the help popup flag, and it names the layout, edge removal and highlight algorithms by fixed
 * keys. Derived classes fill the graph in Build, which runs once on the first read of Graph rather
 * than in the constructor.
 */
using System;
using System.Linq.Expressions;
using System.Windows;

using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Commands;

using Framework.Interactivity;
using Framework.Presentation;

using Inject.Models.Runtime;
using Inject.Models.Graphs.Properties;

namespace Inject.Models.Graphs.Presentation
{
    public interface ISchemaGraphViewModel
    {
        SchemaGraph Graph { get; }

        String LayoutAlgorithmType { get; }
        String RemovalAlgorithmType { get; }
        String HighlightAlgorithmType { get; }
    }

    public abstract class SchemaGraphViewModel<TElement> : DynamicObjectViewModel<TElement>, ISchemaGraphViewModel
        where TElement : DataElement<TElement>
    {
        #region Declarations
        private readonly CommandItemCollection<Object> _Toolbar;
        protected readonly SchemaGraph _Graph;
        private Boolean _ShowHelpPopup;
        #endregion

        #region Properties
        public CommandItemCollection<Object> Toolbar { get { return _Toolbar; } }

        public SchemaGraph Graph
        {
            get
            {
                if(IsLoaded == false)
                {
                    // The flag is set before Build because the Build implementations read Graph
                    // themselves. If it were set afterwards, each such read would call Build again
                    // without end.
                    IsLoaded = true;
                    Build(this.Item);
                }
                return _Graph;
            }
        }
        
        public String LayoutAlgorithmType { get { return "KK"; } }
        public String RemovalAlgorithmType { get { return "FSA"; } }
        public String HighlightAlgorithmType { get { return "Simple"; } }

        public Boolean ShowHelpPopup
        {
            get { return _ShowHelpPopup; }
            set
            {
                if(_ShowHelpPopup != value)
                {
                    _ShowHelpPopup = value;
                    RaisePropertyChanged(() => this.ShowHelpPopup);
                }
            }
        }
        #endregion

        #region Internals
        private Boolean IsLoaded { get; set; } 
        #endregion

        #region Constructors
        public SchemaGraphViewModel(TElement element) : base(element) 
        {
            _Graph = new SchemaGraph();
            _Toolbar = new CommandItemCollection<Object>();
        }
        #endregion

        #region Command Event Handlers
        protected void OnShowHelpPopup(Object parameter)
        {
            // Nothing in this class sets the flag back to false, so a second request raises no
            // change unless something else has reset it.
            this.ShowHelpPopup = true;
        }
        #endregion

        #region Abstract Implementation
        protected abstract void Build(TElement element);
        #endregion
    }
}
