using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Framework.Messaging;
using Xunit;

namespace Eety.Tests.Application
{
    public class MediatorTests
    {
        private readonly List<string> _Received = new List<string>();

        private void OnText(string text)
        {
            _Received.Add(text);
        }

        [Fact]
        public void BroadcastReachesTheHandlersOfItsKeyOnly()
        {
            var mediator = new Mediator();
            mediator.Register<string>("a", OnText);
            mediator.Register<string>("b", t => _Received.Add("b:" + t));

            Assert.True(mediator.Broadcast("a", "x"));
            Assert.False(mediator.Broadcast("c", "y"));
            Assert.Equal(new[] { "x" }, _Received);
        }

        [Fact]
        public void HandlerMayRegisterUnderItsKeyWhileBroadcast()
        {
            var mediator = new Mediator();
            mediator.Register<string>("a", t => mediator.Register<string>("a", OnText));

            Assert.True(mediator.Broadcast("a", "x"));
            Assert.True(mediator.Broadcast("a", "y"));
            Assert.Equal(new[] { "y" }, _Received);
        }

        [Fact]
        public void KeyTakesNoHandlerOfAnotherMessageType()
        {
            var mediator = new Mediator();
            mediator.Register<string>("a", OnText);

            Assert.Throws<ArgumentException>(() => mediator.Register<int>("a", i => { }));
        }

        private sealed class Stage : PipelineStage<int>
        {
            public readonly List<int> Items = new List<int>();

            public Stage(IPipelineStage<int> next) : base(next)
            {
            }

            protected override TaskStatus Process(int item, CancellationTokenSource cancellation)
            {
                Items.Add(item);
                return item < 0 ? TaskStatus.Faulted : TaskStatus.RanToCompletion;
            }
        }

        [Fact]
        public void PipelineForwardsGoodItemsAndReportsAFailedStage()
        {
            var last = new Stage(null);
            var first = new Stage(last);
            first.Start(new CancellationTokenSource());
            first.Accept(1);
            first.Accept(-1);
            // Items accepted after a failed one are still consumed.
            Assert.True(SpinWait.SpinUntil(() => first.Status == TaskStatus.Faulted, 5000));
            first.Accept(2);

            Assert.Equal(TaskStatus.Faulted, first.Complete());
            Assert.Equal(new[] { 1, 2 }, last.Items);
        }
    }
}
