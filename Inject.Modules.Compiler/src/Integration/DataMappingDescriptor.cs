/*
 * Property-grid descriptor for a data mapping that exposes its ReadMode flag as "Extract" and its
 * WriteMode flag as "Load". These flags decide which mappings the extract and load phase factories
 * select. Each setter writes to the mapping and raises a change notification only when the value
 * actually differs.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Framework.Application.Data;
using Inject.Modules.Infrastructure.Integration;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Integration
{
    [DisplayName("Mapping")]
    public class DataMappingDescriptor : ElementDescriptor<DataMapping>
    {        
        [DisplayName("Extract")]
        [Category("Phase")]
        public Boolean ReadMode
        {
            get { return Item.ReadMode; }
            set
            {
                // Setting the same value again neither writes nor notifies.
                if (Item.ReadMode != value)
                {
                    Item.ReadMode = value;
                    NotifyPropertyChanged(() => ReadMode);
                }

            }
        }

        [Category("Phase")]
        [DisplayName("Load")]
        public Boolean WriteMode
        {
            get { return Item.WriteMode; }
            set
            {
                // The same change-only rule as ReadMode holds for WriteMode.
                if (Item.WriteMode != value)
                {
                    Item.WriteMode = value;
                    NotifyPropertyChanged(() => WriteMode);
                }

            }
        }


        public DataMappingDescriptor(DataMapping element)
            : base(element)
        {
        }
    }    
}
