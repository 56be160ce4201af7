// Stand-in for the workflow runtime (System.Activities, .NET Framework only): the members that the
// plug-in's activities use, and WorkflowInvoker to run one of them.
using System.Linq;
using System.Reflection;

namespace System.Activities
{
    public abstract class Activity
    {
        public string DisplayName { get; set; }
    }

    public abstract class CodeActivity<TResult> : Activity
    {
        protected internal abstract TResult Execute(CodeActivityContext context);
    }

    public sealed class CodeActivityContext { }

    public sealed class InArgument<T>
    {
        private readonly T _value;

        public InArgument() { }

        public InArgument(T value)
        {
            _value = value;
        }

        public static implicit operator InArgument<T>(T value) => new InArgument<T>(value);

        public T Get(CodeActivityContext context) => _value;
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RequiredArgumentAttribute : Attribute { }

    public static class WorkflowInvoker
    {
        /// <summary>
        /// Refuses an activity with a required argument left unset, else runs it and returns its result.
        /// </summary>
        public static TResult Invoke<TResult>(CodeActivity<TResult> activity)
        {
            var unset = activity.GetType().GetProperties()
                .Where(p => p.GetCustomAttribute<RequiredArgumentAttribute>() != null && p.GetValue(activity) == null)
                .Select(p => p.Name).ToList();
            if (unset.Count > 0)
                throw new ArgumentException("Required arguments not set: " + string.Join(", ", unset));
            return activity.Execute(new CodeActivityContext());
        }
    }
}
