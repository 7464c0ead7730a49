/*
 * MEF fills Views with every IModuleView export as lazy entries carrying IModuleViewData metadata,
 * so each view is created only when its Value is read.
 */
using Framework.Composition;
using Microsoft.Practices.Prism.Modularity;
using CommonServiceLocator;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;


namespace Framework.Modularity
{
    public class ModuleViewLocator : IModuleViewLocator
    {
        [ImportMany(typeof(IModuleView))]
        public IEnumerable<Lazy<IModuleView, IModuleViewData>> Views { get; set; }
    }
}
