using System.Windows;
using Framework.Integration;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;

namespace Inject.Modules.Modeler.Integration
{
    /// <summary>
    /// Builds the condition variable matching a property's data type.
    /// </summary>
    public sealed class ConditionVariableFactory
    {

        public static ConditionVariable Create(Property property)
        {
            // Null property, or any data type other than Date, gives null, so callers must handle
            // a missing variable.
            if (property == null)
            {
                return null;
            }

            //Determine the data type of the property used as the condition. The built-in conditions
            //must use a .Net Datetime as the data type - otherwise we need some sort of string parser
            //for the strings, double parser for the double type, etc.
            if (property.DataType == DataType.DateTime)
            {
                return Create<DateTimeConditionVariable>();
            }

            return null;
        }
        private static TVariable Create<TVariable>() where TVariable:ConditionVariable, new()
        {
            // The unit of work is disposed on return, so the created variable leaves its scope
            // before the caller uses it.
            using (var unitOfWork = CommonServiceLocator.ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                return unitOfWork.Create<TVariable>();
            }
        }

    }
}
