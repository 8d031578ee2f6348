using System;
using System.Collections;

/// <summary>
/// A Work with a result: the last value of type T that its routine yields.
/// </summary>
public class Work<T> : Work
{
    internal Work(IEnumerator routine) : base(routine)
    {
    }

    public T Result { get; private set; }

    protected override void Yielded(object value)
    {
        if (value is T)
            Result = (T)value;
    }

    public void ContinueWith(Action<Work<T>> action)
    {
        base.ContinueWith(work => action(this));
    }
}
