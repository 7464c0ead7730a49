/*
 * Builds the pipeline stage that runs a workflow's load phase. The public Create looks up the
 * workflow's LoadPhase and hands it on, and mappings whose Mapping is null are left out. Exactly
 * one remaining mapping with exactly one source gives a single PipelineLoadStage; any other shape
 * gives one stage per mapping-source pair inside a ConcurrentStage. The completeTransaction flag
 * is passed unchanged to every stage.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Inject.Models;
using Inject.Models.Runtime;

using Framework.Messaging;
using Framework.Application.Infrastructure;
using Framework.Application.Data;

namespace Inject.Runtime
{
    public sealed class PipelineLoadStageFactory
    {
        private static IPipelineStage<IDataContext<Guid>> Create(LoadPhase phase, Boolean completeTransaction)
        {
            var mappings = phase.Mappings.Where(m => m.Mapping != null).ToList();

            // Two mappings with one source each, or one mapping with three sources, take the
            // concurrent path with two or three stages; no usable mapping at all gives a
            // ConcurrentStage with no stages.
            if (mappings.Count == 1 && mappings[0].Mapping.Sources.Count == 1)
            {
                return PipelineLoadStageFactory.CreateSingle(phase, mappings[0], completeTransaction);
            }

            return PipelineLoadStageFactory.CreateConcurrent(phase, completeTransaction);
        }

        private static IPipelineStage<IDataContext<Guid>> CreateSingle(LoadPhase phase, PhaseMapping mapping, Boolean completeTransaction)
        {
            return new PipelineLoadStage(phase, mapping, mapping.Mapping.Sources[0], completeTransaction);
        }

        private static IPipelineStage<IDataContext<Guid>> CreateConcurrent(LoadPhase phase, Boolean completeTransaction)
        {
            var stages = new List<IPipelineStage<IDataContext<Guid>>>();

            var mappings = phase.Mappings.Where(m => m.Mapping != null).ToList();

            foreach (var mapping in mappings)
            {
                foreach (var source in mapping.Mapping.Sources)
                {
                    stages.Add(new PipelineLoadStage(phase, mapping, source, completeTransaction));
                }
            }

            return new ConcurrentStage<IDataContext<Guid>>(stages);
        }


        public static IPipelineStage<IDataContext<Guid>> Create(Workflow workflow, Boolean completeTransaction)
        {
            return PipelineLoadStageFactory.Create(workflow.GetPhase<LoadPhase>(), completeTransaction);
        }
    }
}
