using System;
using System.ComponentModel.DataAnnotations;
using Framework.Validation;
using Xunit;

namespace Eety.Tests.Application
{
    public class ValidationTests
    {
        public class Order
        {
            [Required(ErrorMessage = "name")]
            public string Name { get; set; }

            [Range(1, 10, ErrorMessage = "count")]
            public int Count { get; set; }
        }

        [Fact]
        public void EntityValidationReportsEveryBrokenRule()
        {
            var validation = new AnnotationValidationFactory().Create<Order>();

            var state = validation.Validate(new Order { Count = 11 });
            Assert.False(state.Valid);
            Assert.Equal("name" + Environment.NewLine + "count", state.Message);

            state = validation.Validate(new Order { Name = "x", Count = 1 });
            Assert.True(state.Valid);
            Assert.Equal(string.Empty, state.Message);
        }

        [Fact]
        public void PropertyValidationChecksOnlyThatProperty()
        {
            var validation = new AnnotationValidation<Order>();

            Assert.True(validation.Validate(new Order { Count = 5 }, "Count").Valid);
            Assert.Equal("count", validation.Validate(new Order { Name = "x" }, "Count").Message);
        }
    }
}
