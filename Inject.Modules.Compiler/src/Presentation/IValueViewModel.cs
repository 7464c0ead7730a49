/*
 * View model wrapping one model element value, and itself a model element model, exposing that
 * element together with a converter and a classifier for it.
 */
using Framework.Application.Data;
using Framework.Converters;
using Framework.Presentation;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Providers;
using System;
using Framework.Interactivity;

namespace Inject.Modules.Compiler.Presentation
{
    public interface IValueViewModel : IViewModel, 
        IModelElementModel
    {
        IModelElement Value { get; }
        IConverter Converter { get; }
        IModelClassifier Classifier { get; }
    }

}
