/*
 * Builds the editable list of filter conditions for one classifier. The constructor hands the base
 * list a factory that makes a fresh condition row over a new expression created from the filter,
 * then wraps each existing expression condition in a row, in filter order. Every row is given the
 * same classifier, so its property choices come from that classifier's property collection. A
 * two-button toolbar binds Add and Remove to the base list's add-new and remove commands.
 */
#region Using Directives

using System.Linq;

using Framework.Interactivity;
using Framework.Presentation;

using Inject.Modules.Infrastructure.Integration;
using Inject.Modules.Modeler.Integration;
using Inject.Modules.Modeler.Properties;
using Inject.Models.Modeler;

using Microsoft.Practices.Prism.Commands;

#endregion

namespace Inject.Modules.Modeler.Presentation
{
    #region ClassifierFilterListViewModel Class

    /// <summary>
    /// ClassifierFilterListViewModel class.
    /// </summary>
    public class ClassifierFilterListViewModel : ListViewModel<ConditionExpression>, IClassifierFilterListViewModel
    {

        #region Nested Classes

        #endregion

        #region Public Events

        #endregion

        #region Private Fields

        /// <summary>
        /// Built once in the constructor and never replaced, so the view can bind to it directly.
        /// </summary>
        private readonly CommandItemCollection<object> _Toolbar;

        #endregion

        #region Constructors

        /// <summary>
        /// Lists the filter's conditions; Add appends a new condition to the filter.
        /// </summary>
        public ClassifierFilterListViewModel(Filter item, Classifier classifier)
            : base(false, list => new ClassifierFilterConditionViewModel(ConditionExpressionFactory.Create(item), classifier))
        {
            // The base constructor has already run here, so AddNewCommand and RemoveCommand exist
            // when the toolbar captures them.
            _Toolbar = BuildToolbar();
            Build(item, classifier);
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
        /// <param name="item">
        /// The item.
        /// </param>
        /// <param name="classifier">
        /// The classifier.
        /// </param>
        private void Build(Filter item, Classifier classifier)
        {
            // OfType skips any condition that is not a ConditionExpression. ToList copies the
            // filter's conditions first, so the loop reads a fixed snapshot.
            var conditions = item.Conditions.OfType<ConditionExpression>().ToList();

            foreach (var condition in conditions)
            {
                // Each row wraps the filter's own condition object, so edits made in a row change
                // the filter directly.
                Items.Add(new ClassifierFilterConditionViewModel(condition, classifier));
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

            // Add runs the inherited AddNewCommand, which creates its row through the factory
            // passed to the base constructor.
            collection.Add(
              new CommandItem<object>(
              "Add",
              @"pack://application:,,,/Inject.Modules.Modeler;component/Assets/Images/add-condition_16x16.png",
              "A",
              Resources.AddConditionToolTip,
              AddNewCommand));
            // Remove runs the inherited RemoveCommand; a row's own delete takes its condition out
            // of the filter's Conditions.
            collection.Add(
              new CommandItem<object>(
                "Remove",
                @"pack://application:,,,/Inject.Modules.Modeler;component/Assets/Images/remove-condition_16x16.png",
                "R",
                Resources.RemoveConditionToolTip,
                RemoveCommand));

            return collection;
        }

        #endregion

    }

    #endregion

}
