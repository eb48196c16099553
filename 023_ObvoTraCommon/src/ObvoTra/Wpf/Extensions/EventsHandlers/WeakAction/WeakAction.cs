using System;
using System.Reflection;

namespace ObvoTra.Wpf.Extensions.EventsHandlers.WeakAction
{
    /// <summary>
    /// An action that holds its target weakly, so a view model handing it to a view is not kept alive by
    /// it; with keepTargetAlive the target is held strongly.
    /// </summary>
    public class WeakAction<T>
    {
        private readonly Action<T> _staticAction;
        private readonly MethodInfo _method;
        private readonly WeakReference _target;
        private readonly object _keptTarget;

        public WeakAction(Action<T> action, bool keepTargetAlive = false)
        {
            if (action.Target == null || keepTargetAlive)
            {
                _staticAction = action;
                _keptTarget = action.Target;
                return;
            }
            _method = action.Method;
            _target = new WeakReference(action.Target);
        }

        /// <summary>
        /// False once the target was collected.
        /// </summary>
        public bool IsAlive => _staticAction != null || _target.IsAlive;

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
        private readonly object _keptTarget;

        public WeakFunc(Func<TResult> func, bool keepTargetAlive = false)
        {
            if (func.Target == null || keepTargetAlive)
            {
                _staticFunc = func;
                _keptTarget = func.Target;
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
