using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Sap.Plc.Utilities.Eventing
{
    /// <summary>
    /// Runs handlers when properties of a source change. The source holds this listener only
    /// through a weak reference, so it does not keep the listener, or its handlers, alive.
    /// </summary>
    public class WeakPropertyEventListener<T>
        where T : class, INotifyPropertyChanged
    {
        private readonly T source;
        private event PropertyChangedEventHandler Changed;

        public WeakPropertyEventListener(T source)
        {
            this.source = source ?? throw new ArgumentNullException(nameof(source));
            this.source.PropertyChanged += new Forwarder(this).OnPropertyChanged;
        }

        /// <summary>
        /// Runs the handler each time the property that the expression names changes.
        /// </summary>
        public void Subscribe<TProperty>(Expression<Func<T, TProperty>> property, Action<PropertyChangedEventArgs> handler)
        {
            var name = ((MemberExpression)property.Body).Member.Name;
            this.Changed += (sender, e) =>
            {
                if (e.PropertyName == name)
                {
                    handler(e);
                }
            };
        }

        private sealed class Forwarder
        {
            private readonly WeakReference<WeakPropertyEventListener<T>> listener;

            public Forwarder(WeakPropertyEventListener<T> listener)
            {
                this.listener = new WeakReference<WeakPropertyEventListener<T>>(listener);
            }

            public void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (this.listener.TryGetTarget(out var target))
                {
                    target.Changed?.Invoke(sender, e);
                }
                else
                {
                    ((T)sender).PropertyChanged -= this.OnPropertyChanged;
                }
            }
        }
    }
}
