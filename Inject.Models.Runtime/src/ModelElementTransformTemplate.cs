/*
 * A view model over a ModelElementOperation whose Type property exposes the type held by that
 * operation's factory. Everything else comes from DynamicObjectViewModel.
 */
using Framework.Application.Data;
using Framework.Presentation;
using Inject.Models.Modeler;
using System;
using System.ComponentModel.Composition;

namespace Inject.Models.Runtime
{
  public class ModelElementTransformTemplate<TTarget> : DynamicObjectViewModel<ModelElementOperation<TTarget>>, IModelElementTransformTemplate<TTarget> where TTarget : ModelElement<TTarget>
  {
    public Type Type
    {
      get { return Item.Factory.Type; }
    }
    public ModelElementTransformTemplate(ModelElementOperation<TTarget> item): base(item)
    {
    }
  }
}
