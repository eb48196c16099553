using System;
using System.Reflection;

namespace ObvoTra.Wpf.Extensions.EventsHandlers.WeakAction
{
    /// <summary>
    /// An action that holds its target weakly, so a view model handing it to a view is not kept alive by
    /// it; with keepTargetAlive (or a static method) the delegate, and so its target, is held as given.
    /// </summary>
    public class WeakAction<T>
    {
        private readonly Action<T> _staticAction;
        private readonly MethodInfo _method;
        private readonly WeakReference _target;

        public WeakAction(Action<T> action, bool keepTargetAlive = false)
        {
            if (action.Target == null || keepTargetAlive)
            {
                _staticAction = action;
                return;
            }
            _method = action.Method;
            _target = new WeakReference(action.Target);
        }

        /// <summary>
        /// Runs the action with the parameter, unless its target was collected.
        /// </summary>
        public void Execute(T parameter)
        {
            if (_staticAction != null)
            {
                _staticAction(parameter);
                return;
            }
            var target = _target.Target;
            if (target != null)
            {
                _method.Invoke(target, new object[] { parameter });
            }
        }
    }

    /// <summary>
    /// A function that holds its target weakly (strongly with keepTargetAlive); a collected target gives
    /// the default value.
    /// </summary>
    public class WeakFunc<TResult>
    {
        private readonly Func<TResult> _staticFunc;
        private readonly MethodInfo _method;
        private readonly WeakReference _target;

        public WeakFunc(Func<TResult> func, bool keepTargetAlive = false)
        {
            if (func.Target == null || keepTargetAlive)
            {
                _staticFunc = func;
                return;
            }
            _method = func.Method;
            _target = new WeakReference(func.Target);
        }

        public TResult Execute()
        {
            if (_staticFunc != null)
            {
                return _staticFunc();
            }
            var target = _target.Target;
            return target == null ? default : (TResult)_method.Invoke(target, null);
        }
    }
}
