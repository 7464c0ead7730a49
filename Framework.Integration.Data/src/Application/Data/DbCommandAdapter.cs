/*
 * Pairs data properties with parameters on a single command, then fills those parameters from an
 * item. Callers register properties with AddParameter first. SetValues then walks the registered
 * properties, raising each one's SetValue triggers before converting the item's value for that
 * property into its parameter. FixValues raises only the FixValue triggers. The Properties and
 * Parameters dictionaries are keyed by the same property uid and are filled together, so each
 * registered property has exactly one parameter.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Framework.Application.Data.Properties;

namespace Framework.Application.Data
{
    public class DbCommandAdapter
    {
        private readonly IDbCommand _Command;

        public IDbCommand Command
        {
            get { return _Command; }
        }

        private readonly TriggerTask _Task;

        private TriggerTask Task
        {
            get { return _Task;  }
        }

        private readonly DbDataParameterConverter _Converter;

        private DbDataParameterConverter Converter
        {
            get { return _Converter;  }
        }

        private readonly Dictionary<Guid, IDataProperty> _Properties;

        private Dictionary<Guid, IDataProperty> Properties
        {
            get { return _Properties; }
        }

        private readonly Dictionary<Guid, IDbDataParameter> _Parameters;

        private Dictionary<Guid, IDbDataParameter> Parameters
        {
            get { return _Parameters;  }
        }

        public DbCommandAdapter(TriggerTask task, IDbCommand command, DbDataParameterConverter converter)
        {
            this._Task = task;
            this._Command = command;
            this._Converter = converter;
            this._Properties = new Dictionary<Guid, IDataProperty>();
            this._Parameters = new Dictionary<Guid, IDbDataParameter>();
        }

        public IDbDataParameter AddParameter(IDataProperty property, string parameterPrefix)
        {
            if (!Properties.ContainsKey(property.PropertyUid))
            {
                IDbDataParameter parameter = Command.CreateParameter();
                parameter.ParameterName = String.Format("{0}{1}", parameterPrefix, Command.Parameters.Count);
                Parameters.Add(property.PropertyUid, parameter);
                this.Properties.Add(property.PropertyUid, property);
                Command.Parameters.Add(parameter);
                return parameter;
            }
            else throw new InvalidOperationException(string.Format(Resources.DbCommandAdapterDuplicateProperty, Properties[property.PropertyUid].Name));
        }

        public void SetValues(IItem item)
        {
            foreach (KeyValuePair<Guid, IDataProperty> pair in Properties)
            {
                Guid uid = pair.Key;
                IDataProperty property = pair.Value;
                // Triggers run before the conversion and receive this adapter and the item.
                property.RaiseTriggers(Task, TriggerEvent.SetValue, this, item);
                IDbDataParameter parameter;
                if (Parameters.TryGetValue(uid, out parameter))
                    Converter.Convert(property, parameter, item[uid]);
            }
        }

        public void FixValues(IItem item)
        {
            foreach (KeyValuePair<Guid, IDataProperty> pair in Properties)
            {
                IDataProperty property = pair.Value;
                property.RaiseTriggers(Task, TriggerEvent.FixValue, this, item);
            }
        }
    }
}
