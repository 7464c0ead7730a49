/*
 * Creates an Axis for one attribute of a dimension, gives it a name built from the attribute, adds
 * it to the dimension's axes and then fills in its bounds and display length. For example, an
 * attribute named "Year" yields an axis named "New Year Axis". Build runs only after the axis has
 * been added to the dimension.
 */
using Framework.Integration;
using Inject.Models.Modeler;
using Inject.Models;
using CommonServiceLocator;
using System;

namespace Inject.Modules.Modeler.Integration
{
    /// <summary>
    /// Provides a factory for creating new <see cref="Axis" /> instances. 
    /// </summary>
    public sealed class AxisFactory
    {
        public static Axis Create(Dimension dimension, IDimensionAttribute attribute)
        {
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                var item = unitOfWork.Create<Axis>();
                item.Name = string.Format("New {0} Axis", attribute.Name);
                item.AttributeId = attribute.Id;
                item.Creation = DateTime.Now;                
                dimension.Axes.Add(item);
                return Build(item);
            }
        }

        private static Axis Build(Axis axis)
        {
            // Both bounds start from the attribute's default, so a new axis begins with equal
            // lower and upper bounds.
            axis.LowerBound.Value = axis.DimensionAttribute.Default;
            axis.UpperBound.Value = axis.DimensionAttribute.Default;
            axis.DisplayLength = axis.Series.Length;
            return axis;
        }
    }
}
