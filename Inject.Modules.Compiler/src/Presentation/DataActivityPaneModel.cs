/*
 * Shows a data activity in a pane. The constructor builds a mapping tree view model from the
 * activity and a trigger task, then builds a toolbar. The pane exposes both, along with an icon
 * path taken from the activity's runtime type. Subclasses fix T and choose the task.
 */
using System;
using Microsoft.Practices.Prism.Regions;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Win32;
using Inject.Models;
using Inject.Providers;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime;
using Inject.Modules.Infrastructure;
using Framework.Application;
using Framework.Application.Data;
using Framework.Presentation;
using Framework.Interactivity;

namespace Inject.Modules.Compiler.Presentation
{
    public class DataActivityPaneModel<T> : DynamicObjectViewModel<T>, IDataActivityPaneModel where T : DataActivity
    {
        readonly CommandItemCollection<Object> _Toolbar;
        readonly DataActivityTreeViewModel _MappingTreeView;

        /// <summary>
        /// The path uses the runtime type name, not T, so each subclass instance gets its own icon;
        /// an ExtractPhase item yields
        /// /Inject.Resources;component/Assets/Images/ExtractPhase_16x16.png.
        /// </summary>
        public String IconPackUri { get { return String.Format("/Inject.Resources;component/Assets/Images/{0}_16x16.png", Item.GetType().Name); } }
        public CommandItemCollection<Object> Toolbar { get { return _Toolbar; } }
        public IDataActivityTreeViewModel MappingTreeView { get { return _MappingTreeView; } }

        public DataActivityPaneModel(T item, TriggerTask task) : base(item) 
        {
            _MappingTreeView = new DataActivityTreeViewModel(item, task);
            _Toolbar = BuildToolbar();
        }

        private CommandItemCollection<Object> BuildToolbar()
        {
            var commands = new CommandItemCollection<Object>();
            return commands;
        }
    }
}
