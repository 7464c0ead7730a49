/*
 * Builds the editable list of references for one association. The constructor hands the base list
 * a factory that makes a new reference row from a reference created over the given list, then
 * wraps each reference already in that list in a row. Every row shares the same association. A
 * two-button toolbar binds Add and Remove to the inherited add-new and remove commands, with
 * reference tooltips.
 */
#region Using Directives

using System.Collections.Generic;

using Framework.Interactivity;
using Framework.Presentation;

using Inject.Modules.Infrastructure;
using Inject.Modules.Infrastructure.Integration;
using Inject.Modules.Modeler.Integration;
using Inject.Modules.Modeler.Properties;
using Inject.Models.Modeler;
using Inject.Models.Runtime;

using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;

#endregion

namespace Inject.Modules.Modeler.Presentation
{
    #region ReferenceListViewModel Class

    /// <summary>
    /// ReferenceListViewModel class.
    /// </summary>
    public class ReferenceListViewModel : ListViewModel<Reference>, IReferenceListViewModel
    {

        #region Nested Classes

        #endregion

        #region Public Events

        #endregion

        #region Private Fields

        /// <summary>
        /// Set once in the constructor; the Toolbar property returns this same instance every time.
        /// </summary>
        private readonly CommandItemCollection<object> _Toolbar;

        #endregion

        #region Constructors

        /// <summary>
        /// Lists the association's references; Add appends a new reference to the list.
        /// </summary>
        public ReferenceListViewModel(IList<Reference> references, Association association)
            : base(false, list => new ReferenceItemViewModel(ReferenceFactory.Create(references), association))
        {
            // The toolbar is built after the base constructor has run, so the inherited commands
            // it binds are already set.
            _Toolbar = BuildToolbar();
            Build(references, association);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets toolbar.
        /// </summary>
        public CommandItemCollection<object> Toolbar
        {
            get { return _Toolbar; }
        }

        #endregion

        #region Public Methods

        #endregion

        #region Protected Methods

        #endregion

        #region Private Methods

        /// <summary>
        /// Build.
        /// </summary>
        /// <param name="references">
        /// The references.
        /// </param>
        /// <param name="association">
        /// The association.
        /// </param>
        private void Build(IList<Reference> references, Association association)
        {
            // Unlike the filter list, nothing is copied or filtered by type here; the loop reads
            // the caller's list directly, in its own order.
            var navigations = references;
            foreach (var navigation in navigations)
            {
                // Each row wraps the caller's reference object itself, so edits in a row change
                // the association's reference list in place.
                Items.Add(new ReferenceItemViewModel(navigation, association));
            }
        }

        /// <summary>
        /// Build toolbar.
        /// </summary>
        /// <returns>
        /// The <see cref="CommandItemCollection"/>.
        /// </returns>
        private CommandItemCollection<object> BuildToolbar()
        {
            var collection = new CommandItemCollection<object>();

            // Uses the same add icon as the condition list, with a tooltip for references.
            collection.Add(
              new CommandItem<object>(
              "Add",
              @"pack://application:,,,/Inject.Modules.Modeler;component/Assets/Images/add-condition_16x16.png",
              "A",
              Resources.AddReferenceToolTip,
              AddNewCommand));
            // Uses the same remove icon as the condition list, with a tooltip for references.
            collection.Add(
              new CommandItem<object>(
                "Remove",
                @"pack://application:,,,/Inject.Modules.Modeler;component/Assets/Images/remove-condition_16x16.png",
                "R",
                Resources.RemoveReferenceToolTip,
                RemoveCommand));

            // Holds exactly two items, Add first and then Remove.
            return collection;
        }

        #endregion

    }

    #endregion

}
