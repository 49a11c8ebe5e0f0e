/*
 * Base for items in a content tree, holding a name, a parent category and any content object, and
 * raising property-change notifications. Subscriptions to the public PropertyChanged event pass
 * through a protected event whose accessors update one shared delegate field atomically, and
 * RaisePropertyChanged invokes that field.
 */
using System;
using System.ComponentModel;
using System.CodeDom;
using System.Collections.Generic;
using System.Threading;

namespace ContentBroswer.Core
{
    public abstract class ContentItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Combined delegate of all subscribers, changed only through the compare-exchange loops
        /// below.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;

        public CategoryItem Parent { get; set; }

        public virtual string Name { get; set; }

        public object Content { get; set; }

        protected event PropertyChangedEventHandler propertyChanged
        {
            add
            {
                PropertyChangedEventHandler handler = _propertyChanged;
                PropertyChangedEventHandler newHandler;
                // Combine onto a snapshot and store it only if the field still equals that
                // snapshot; otherwise retry with the value another thread wrote, so concurrent
                // subscriptions are not lost.
                do
                {
                    newHandler = handler;
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(newHandler, value);
                    handler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref _propertyChanged, value2, newHandler);
                }
                while (handler != newHandler);
            }
            remove
            {
                PropertyChangedEventHandler handler = _propertyChanged;
                PropertyChangedEventHandler newHandler;
                do
                {
                    newHandler = handler;
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(newHandler, value);
                    handler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref _propertyChanged, value2, newHandler);
                }
                while (handler != newHandler);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                propertyChanged += value;
            }
            remove
            {
                propertyChanged -= value;
            }
        }

        /// <summary>
        /// Any exception from a handler is caught and discarded; a multicast call stops at the
        /// throwing handler, so later subscribers are then not notified.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                try
                {
                    _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
