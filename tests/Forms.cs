using System.Reflection;
using Xunit;

// Windows Forms and libgdiplus' text layout are not safe to drive from test classes running at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Reaches the forms' own non-public handlers and fields, as the program's events would.
static class Forms
{
    /// <summary>
    /// Public and non-public instance members alike.
    /// </summary>
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    public static object Call(object target, string method, params object[] args)
    {
        // A missing name makes GetMethod return null and the call throw, failing the test.
        return target.GetType().GetMethod(method, Any).Invoke(target, args);
    }

    public static object Field(object target, string name)
    {
        return target.GetType().GetField(name, Any).GetValue(target);
    }
}
