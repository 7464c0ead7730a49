using System;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Eety.Tests.Application
{
    /// <summary>
    /// An interface whose members answer by name (and, where asked, their arguments): the answer for
    /// the member, or the default of its type.
    /// </summary>
    public sealed class Fake<T> : RealProxy
    {
        private readonly Func<string, object[], object> _Answer;

        private Fake(Func<string, object[], object> answer) : base(typeof(T))
        {
            _Answer = answer;
        }

        public static T Of(Func<string, object> answer)
        {
            return Of((member, arguments) => answer(member));
        }

        public static T Of(Func<string, object[], object> answer)
        {
            return (T)new Fake<T>(answer).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var type = ((MethodInfo)call.MethodBase).ReturnType;
            var value = _Answer(call.MethodName, call.Args) ?? (type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null);
            return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
        }
    }
}
