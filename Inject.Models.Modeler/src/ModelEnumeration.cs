/*
 * Lazily lists a model's elements depth-first. It yields each dimension followed by its axes, then
 * each classifier followed by its properties and its tables, with each table followed by its rows
 * and each row by its ranges. Associations come next, then operations.
 */
using System.Collections;
using System.Collections.Generic;

namespace Inject.Models.Modeler
{
    public sealed class ModelEnumeration : IEnumerable<IModelElement>
    {
        private readonly Model _Model;

        private Model Model { get { return _Model; } }

        public ModelEnumeration(Model model)
        {
            _Model = model;
        }

        #region IEnumerable<IModelElement> Members

        /// <summary>
        /// Parents are yielded before their children, so a search by Uid reaches a container before
        /// its contents. Nothing is cached: each enumeration reads the collections as they are at
        /// that moment.
        /// </summary>
        public IEnumerator<IModelElement> GetEnumerator()
        {
            foreach (var dimension in Model.Dimensions)
            {
                yield return dimension;

                foreach (var axis in dimension.Axes)
                {
                    yield return axis;
                }
            }

            foreach (var classifier in Model.Classifiers)
            {
                yield return classifier;

                foreach (var property in classifier.Properties)
                {
                    yield return property;
                }

                foreach (var table in classifier.Tables)
                {
                    yield return table;

                    foreach (var row in table.Rows)
                    {
                        yield return row;

                        foreach (var range in row.Ranges)
                        {
                            yield return range;
                        }
                    }
                }
            }

            foreach (var association in Model.Associations)
            {
                yield return association;
            }

            foreach (var operation in Model.Operations)
            {
                yield return operation;
            }
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
