/*
 * Resolves one attribute of a registered dimension model, returning null when the model id is
 * unknown.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using CommonServiceLocator;

namespace Inject.Models
{
    public sealed class DimensionAttributeFactory
    {
        public static IDimensionAttribute Create(String modelId, String attributeId)
        {
            var model = DimensionModelFactory.Create(modelId);
            if (model == null)
                return null;

            // SingleOrDefault returns null when no attribute matches and throws when several share
            // the id.
            return model.Attributes.Where(a => a.Id == attributeId).SingleOrDefault();
        }
    }
}
