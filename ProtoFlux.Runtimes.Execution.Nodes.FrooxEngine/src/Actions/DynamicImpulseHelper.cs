/*
 * Finds the dynamic impulse receiver proxies under a slot whose tag matches a given string and
 * fires each one, returning how many were found. The public instance methods are reached through
 * Singleton, and the proxy type depends on the argument: none, a value type, or anything else.
 * Each method builds a per-proxy action and passes it to one of two generic search routines. Those
 * routines rebuild the world's ProtoFlux, match tags, fire the proxies and count them, one
 * synchronously and one by awaiting each task in turn. Value-type arguments are routed by
 * reflection because an open T cannot meet the unmanaged constraint at compile time.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Elements.Core;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Actions
{
    public class DynamicImpulseHelper : IDynamicImpulseHandler
    {
        /// <summary>
        /// Shared instance used as the IDynamicImpulseHandler; the class has no instance fields, so
        /// one instance serves every caller.
        /// </summary>
        public static readonly DynamicImpulseHelper Singleton;

        static DynamicImpulseHelper()
        {
            Singleton = new DynamicImpulseHelper();
        }

        /// <summary>
        /// Fires receivers that carry no data; a proxy whose Trigger is null is still counted but
        /// does nothing.
        /// </summary>
        public int TriggerDynamicImpulse(Slot hierarchy, string tag, bool excludeDisabled, FrooxEngineContext sourceContext = null)
        {
            return TriggerDynamicImpulse<DynamicImpulseReceiver.Proxy>(hierarchy, tag, excludeDisabled, delegate(DynamicImpulseReceiver.Proxy t)
            {
                DynamicImpulseHandler trigger = t.Trigger;
                trigger?.Invoke(sourceContext);
            });
        }

        /// <summary>
        /// T picks the receiver family: value types reach only
        /// DynamicImpulseReceiverWithValue&lt;T&gt; proxies and other types only
        /// DynamicImpulseReceiverWithObject&lt;T&gt; proxies, so sender and receiver must agree on
        /// the exact T.
        /// </summary>
        public int TriggerDynamicImpulseWithArgument<T>(Slot hierarchy, string tag, bool excludeDisabled, T value, FrooxEngineContext sourceContext = null)
        {
            if (typeof(T).IsValueType)
            {
                // TriggerDynamicImpulseWithValue requires T to be unmanaged, which cannot be
                // proven here, so it is looked up by name and closed over T at run time; the boxed
                // result is cast back to int.
                return (int)typeof(DynamicImpulseHelper).GetMethod("TriggerDynamicImpulseWithValue", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).MakeGenericMethod(new Type[]
                {
                    typeof(T)
                }).Invoke(null, new object[]
                {
                    hierarchy,
                    tag,
                    excludeDisabled,
                    value,
                    sourceContext
                });
            }

            return TriggerDynamicImpulseWithObject<T>(hierarchy, tag, excludeDisabled, value, sourceContext);
        }

        /// <summary>
        /// A null Trigger yields Task.CompletedTask, so the awaiting loop moves on to the next
        /// proxy.
        /// </summary>
        public Task<int> TriggerAsyncDynamicImpulse(Slot hierarchy, string tag, bool excludeDisabled, FrooxEngineContext sourceContext = null)
        {
            return TriggerAsyncDynamicImpulse<AsyncDynamicImpulseReceiver.Proxy>(hierarchy, tag, excludeDisabled, (AsyncDynamicImpulseReceiver.Proxy t) => t.Trigger?.Invoke(sourceContext) ?? Task.CompletedTask);
        }

        public Task<int> TriggerAsyncDynamicImpulseWithArgument<T>(Slot hierarchy, string tag, bool excludeDisabled, T value, FrooxEngineContext sourceContext = null)
        {
            if (typeof(T).IsValueType)
            {
                // Same reflection route as the synchronous method; the object returned by Invoke
                // is the Task<int> itself.
                return (Task<int>)typeof(DynamicImpulseHelper).GetMethod("TriggerAsyncDynamicImpulseWithValue", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).MakeGenericMethod(new Type[]
                {
                    typeof(T)
                }).Invoke(null, new object[]
                {
                    hierarchy,
                    tag,
                    excludeDisabled,
                    value,
                    sourceContext
                });
            }

            return TriggerAsyncDynamicImpulseWithObject<T>(hierarchy, tag, excludeDisabled, value, sourceContext);
        }

        internal static int TriggerDynamicImpulseWithValue<T>(Slot hierarchy, string tag, bool excludeDisabled, T value, FrooxEngineContext sourceContext = null) where T : unmanaged
        {
            return TriggerDynamicImpulse<DynamicImpulseReceiverWithValue<T>.Proxy>(hierarchy, tag, excludeDisabled, delegate(DynamicImpulseReceiverWithValue<T>.Proxy t)
            {
                DynamicImpulseHandler<T> trigger = t.Trigger;
                trigger?.Invoke(value, sourceContext);
            });
        }

        internal static int TriggerDynamicImpulseWithObject<T>(Slot hierarchy, string tag, bool excludeDisabled, T value, FrooxEngineContext sourceContext = null)
        {
            return TriggerDynamicImpulse<DynamicImpulseReceiverWithObject<T>.Proxy>(hierarchy, tag, excludeDisabled, delegate(DynamicImpulseReceiverWithObject<T>.Proxy t)
            {
                DynamicImpulseHandler<T> trigger = t.Trigger;
                trigger?.Invoke(value, sourceContext);
            });
        }

        /// <summary>
        /// Shared synchronous search: returns 0 for a null hierarchy, otherwise collects every
        /// matching proxy of type P, runs the action on each in list order and returns the number
        /// collected.
        /// </summary>
        internal static int TriggerDynamicImpulse<P>(Slot hierarchy, string tag, bool excludeDisabled, Action<P> trigger) where P : class, IDynamicImpulseTarget
        {
            if (hierarchy == null)
            {
                return 0;
            }

            // The rebuild runs before the search, so the search sees the world's ProtoFlux as it
            // stands after the rebuild.
            hierarchy.World.ProtoFlux.Rebuild();
            List<P> list = Pool.BorrowList<P>();

            // Tag is compared with ordinal string equality, so a null tag matches only proxies
            // whose Tag is null; the slot predicate rejects slots named "<NODE_UI>", and
            // excludeDisabled is passed straight through.
            hierarchy.GetComponentsInChildren(list, (P r) => r.Tag == tag, excludeDisabled, false, (Slot s) => s.Name != "<NODE_UI>");
            // Read before firing, so the result counts every match, including proxies whose
            // Trigger is null.
            int count = list.Count;
            foreach (P p in list)
            {
                trigger(p);
            }

            Pool.Return(ref list);
            return count;
        }

        internal static Task<int> TriggerAsyncDynamicImpulseWithValue<T>(Slot hierarchy, string tag, bool excludeDisabled, T value, FrooxEngineContext sourceContext = null) where T : unmanaged
        {
            return TriggerAsyncDynamicImpulse<AsyncDynamicImpulseReceiverWithValue<T>.Proxy>(hierarchy, tag, excludeDisabled, (AsyncDynamicImpulseReceiverWithValue<T>.Proxy t) => t.Trigger?.Invoke(value, sourceContext) ?? Task.CompletedTask);
        }

        internal static Task<int> TriggerAsyncDynamicImpulseWithObject<T>(Slot hierarchy, string tag, bool excludeDisabled, T value, FrooxEngineContext sourceContext = null)
        {
            return TriggerAsyncDynamicImpulse<AsyncDynamicImpulseReceiverWithObject<T>.Proxy>(hierarchy, tag, excludeDisabled, (AsyncDynamicImpulseReceiverWithObject<T>.Proxy t) => t.Trigger?.Invoke(value, sourceContext) ?? Task.CompletedTask);
        }

        /// <summary>
        /// Async counterpart with the same null check, rebuild, tag match and slot filter, but each
        /// proxy's task is awaited before the next proxy is fired, so receivers run one after
        /// another.
        /// </summary>
        internal static async Task<int> TriggerAsyncDynamicImpulse<P>(Slot hierarchy, string tag, bool excludeDisabled, Func<P, Task> trigger) where P : class, IDynamicImpulseTarget
        {
            if (hierarchy == null)
            {
                return 0;
            }

            hierarchy.World.ProtoFlux.Rebuild();
            List<P> targets = Pool.BorrowList<P>();

            hierarchy.GetComponentsInChildren(targets, (P r) => r.Tag == tag, excludeDisabled, false, (Slot s) => s.Name != "<NODE_UI>");
            // Example: three matching proxies make the task complete with 3, once all three
            // awaited tasks have finished.
            int count = targets.Count;
            foreach (P p in targets)
            {
                await trigger(p);
            }

            Pool.Return(ref targets);
            return count;
        }
    }
}
