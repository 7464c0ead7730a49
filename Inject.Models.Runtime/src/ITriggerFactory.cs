using System;
using System.Collections.Generic;
using Framework.Application;
using Framework.Application.Data;
using Framework;
using System.ComponentModel.Composition;
using Framework.Integration;
using System.ComponentModel.Composition.Hosting;

namespace Inject.Models.Runtime
{
    public interface ITriggerFactory<TTarget, TMapping> : ITriggerFactory, IEquatable<ITriggerFactory<TTarget, TMapping>>
      where TTarget : class, IDataElement
      where TMapping : IMappingElement
    {
      /// <summary>
      /// Supports auto initializtion.
      /// </summary>
      bool Auto { get; }
      /// <summary>
      /// Editable.
      /// </summary>
      bool Editable { get; }
      /// <summary>
      /// Determines whether a mapping and the auto flag pair supports this inspector.
      /// </summary>
      /// <param name="mapping">The mapping.</param>
      /// <param name="isAuto">Auto flag.</param>
      /// <returns>True if the mapping configuration is supported.</returns>
      bool Accept(TMapping mapping, bool isAuto);
      /// <summary>
      /// Template trigger generator.
      /// </summary>
      IMappingElementTriggerTemplate<TTarget, TMapping> Create(MappingElementTrigger<TTarget, TMapping> trigger);
      /// <summary>
      /// Creates a trigger for the given element and mapping.
      /// </summary>
      Trigger<TTarget> Create(MappingElementTrigger<TTarget, TMapping> trigger, TTarget element, TMapping mapping);
    }

    /// <summary>
    /// Defines a trigger factory.  Editable, and lazily initialized when used, along with 
    /// a title and id used to identifty the trigger.
    /// </summary>
    public interface ITriggerFactory : IDelegateFactory, IDelegateDescriptor
    {
        /// <summary>
        /// Task(Mode), of the trigger.
        /// </summary>
        TriggerTask Task { get; }
        /// <summary>
        /// Event type (detail)
        /// </summary>
        TriggerEvent Event { get; }
        /// <summary>
        /// Determines whether the factory handles the given mode.
        /// </summary>
        /// <param name="Task">The execution mode.</param>
        /// <returns>True if the trigger factory handles the execution mode.</returns>
        bool Match(TriggerTask Task);
    }

    /// <summary>
    /// Represents access to a collection of trigger factories.
    /// </summary>
    public interface ITriggerFactoryLocator
    {
        /// <summary>
        /// Lazy trigger factories set by composition; metadata can be checked without creating the
        /// factory.
        /// </summary>
        IEnumerable<Lazy<ITriggerFactory, ITriggerFactoryMetaData>> Factories { get; set; }
    }
    /// <summary>
    /// Described a trigger factory discovered on the local machine.
    /// </summary>
    public interface ITriggerFactoryMetaData
    {
        string Id { get; }
        string Name { get; }
        Type Target { get; }
        /// <summary>
        /// Level of the element the trigger applies to.
        /// </summary>
        TriggerType Type { get; }
    }





}
