/*
 * Orders added objects so that each comes after its dependencies. Each object maps to the set of
 * objects it still waits on, and Sort repeatedly takes one with an empty set, appends it and
 * removes it from the map and from every set. AddObjects must come before SetDependencies, and
 * Sort empties the map.
 */
using System;
using System.Collections.Generic;
using Framework.Exceptions;

namespace Framework.Collections
{
    /// <summary>
    ///     Sorts objects so that each object comes after the objects it depends on.
    /// </summary>
    public class DependencySorter<T>
    {
        #region _Matrix

        /// <summary>
        /// Inner keys are dependencies not yet emitted; the values are unused.
        /// </summary>
        private readonly Dictionary<T, Dictionary<T, object?>> _Matrix = new Dictionary<T, Dictionary<T, object?>>();

        #endregion _Matrix

        #region AddObjects

        public void AddObjects(params T[] objects)
        {
            foreach (var obj in objects)
            {
                // Adding the same object twice throws.
                _Matrix.Add(obj, new Dictionary<T, object?>());
            }
        }

        #endregion AddObjects

        #region SetDependencies

        public void SetDependencies(T obj, params T[] dependsOnObjects)
        {
            // Throws if obj was not added first; later calls replace earlier dependencies.
            Dictionary<T, object?> references = _Matrix[obj];
            references.Clear();
            foreach (var dependency in dependsOnObjects)
            {
                // A dependency that was never added is never deleted, so Sort then throws.
                references.Add(dependency, null);
            }
        }

        #endregion SetDependencies

        #region Sort

        /// <summary>
        ///     Sorts the added objects by dependency and returns them in that order.
        /// </summary>
        /// <returns>Sorted array of the added objects.</returns>
        public T[] Sort()
        {
            var sortedObjects = new List<T>(_Matrix.Count);

            while (_Matrix.Count > 0)
            {
                if (!GetIndependentObject(out var obj))
                {
                    // Reached when objects remain but each still waits on another, e.g. A on B and
                    // B on A.
                    throw new CircularReferenceException();
                }

                sortedObjects.Add(obj);
                // Because the map ends up empty, a second Sort returns an empty array.
                DeleteObject(obj);
            }
            return sortedObjects.ToArray();
        }

        #endregion Sort

        #region GetIndependentObject

        private bool GetIndependentObject(out T result)
        {
            foreach (var resultPair in _Matrix)
            {
                if (resultPair.Value.Count <= 0)
                {
                    result = resultPair.Key;
                    return true;
                }
            }

            result = default(T);
            return false;
        }

        #endregion GetIndependentObject

        #region DeleteObject

        private void DeleteObject(T obj)
        {
            _Matrix.Remove(obj);
            foreach (var sorterObject in _Matrix)
            {
                sorterObject.Value.Remove(obj);
            }
        }

        #endregion DeleteObject
    }
}
