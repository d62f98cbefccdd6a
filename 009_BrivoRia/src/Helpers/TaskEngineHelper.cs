/*
 * Runs work on a background task while the calling thread keeps a shared loading form shown and
 * repainted, polling until the task ends or a timeout in seconds passes. Every ExecuteFunc and
 * ExecuteAction overload wraps its delegate and arguments in an unstarted Task and hands it to the
 * Task-based ExecuteFunc, which starts it. Calls on the form go to its owning thread through the
 * extension methods. On timeout the caller gets a new TResult instead of the task's result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BrivoRia.Frames;

namespace BrivoRia.Helpers
{
    internal static class LoadingFormVisualizationHelper
    {
        /// <summary>
        /// Runs the action directly when already on the form's thread, otherwise blocks on Invoke
        /// so the call happens on the thread that owns the form.
        /// </summary>
        private static void SafeInvoke(LoadingForm loadingForm, Action action)
        {
            if (loadingForm.InvokeRequired)
                loadingForm.Invoke(action);
            else
                action();
        }

        public static void SafeShow(this LoadingForm loadingForm)
        {
            SafeInvoke(loadingForm, loadingForm.Show);
        }

        public static void SafeHide(this LoadingForm loadingForm)
        {
            SafeInvoke(loadingForm, loadingForm.Hide);
        }

        public static void SafeRefresh(this LoadingForm loadingForm)
        {
            SafeInvoke(loadingForm, loadingForm.Refresh);
        }
    }

    public static class TaskEngineHelper
    {
        private const int DefaultSleepTime = 100;
        private const int DefaultTimeout = 5 * 60; // 5 minutes 

        /// <summary>
        /// Created on first use and then reused by every call, so all executions share one form.
        /// </summary>
        private static LoadingForm _loadingForm;

        private static LoadingForm LoadingForm
        {
            get
            {
                return _loadingForm ?? (_loadingForm = new LoadingForm());
            }
        }

        /// <summary>
        /// The task must not be started yet, since it is started here; timeout is in seconds and
        /// sleepTime in milliseconds.
        /// </summary>
        public static TResult ExecuteFunc<TResult>(Task<TResult> task, int timeout = DefaultTimeout, int sleepTime = DefaultSleepTime)
            where TResult: new()
        {
            LoadingForm.SafeShow();

            var isRunning = true;

            var startTime = DateTime.Now;
            var currentDuration = 0;
            task.Start();
            // The continuation runs whether the task completes, faults or is cancelled, so the
            // polling loop ends and the form is hidden in each case.
            task.ContinueWith(t =>
            {
                isRunning = false;
                LoadingForm.SafeHide();
            });
            do
            {
                LoadingForm.SafeRefresh();
                Thread.Sleep(sleepTime);
                // Whole seconds, truncated: with timeout 300 the loop goes on until at least 301
                // seconds have passed, since 300.9 still counts as 300.
                currentDuration = (int)(DateTime.Now - startTime).TotalSeconds;

            } while (isRunning && currentDuration <= timeout);

            // Reached on timeout; the task is not cancelled and keeps running, and its
            // continuation hides the form again when it ends.
            if (!task.IsCompleted)
            {
                LoadingForm.SafeHide();
                return new TResult();
            }

            // If the task faulted, reading Result throws an AggregateException wrapping the
            // original exception.
            return task.Result;
        }

        public static TResult ExecuteFunc<TResult> (Func<TResult> func, int timeout = DefaultTimeout, int sleepTime = DefaultSleepTime)
            where TResult: new()
        {
            return ExecuteFunc(new Task<TResult>(() => func()), timeout, sleepTime);
        }

        public static TResult ExecuteFunc<TResult, T>(Func<T, TResult> func, T param, int timeout = DefaultTimeout, int sleepTime = DefaultSleepTime)
            where TResult : new()
        {
            return ExecuteFunc(new Task<TResult>(() => func(param)), timeout, sleepTime);
        }

        public static TResult ExecuteFunc<TResult, T1, T2>(Func<T1, T2, TResult> func, T1 p1, T2 p2, int timeout = DefaultTimeout, int sleepTime = DefaultSleepTime)
            where TResult : new()
        {
            return ExecuteFunc(new Task<TResult>(() => func(p1, p2)), timeout, sleepTime);
        }
   
        public static TResult ExecuteFunc<TResult, T1, T2, T3>(Func<T1, T2, T3, TResult> func, T1 p1, T2 p2, T3 p3, int timeout = DefaultTimeout, int sleepTime = DefaultSleepTime)
            where TResult : new()
        {
            return ExecuteFunc(new Task<TResult>(() => func(p1, p2, p3)), timeout, sleepTime);
        }

        public static void ExecuteAction(Action action, int timeout = DefaultTimeout, int sleepTime = DefaultSleepTime)
        {
            // Object meets the new() constraint; the null from the wrapper, or a new object on
            // timeout, is discarded.
            ExecuteFunc(new Task<object>(() =>
            { 
                action();
                return null;
            }), timeout, sleepTime);
        }

        public static void ExecuteAction<T>(Action<T> action, T param, int timeout = DefaultTimeout, int sleepTime = DefaultSleepTime)
        {
            ExecuteFunc(new Task<object>(() =>
            {
                action(param);
                return null;
            }), timeout, sleepTime);
        }

        public static void ExecuteAction<T1, T2>(Action<T1, T2> action, T1 p1, T2 p2, int timeout = DefaultTimeout, int sleepTime = DefaultSleepTime)
        {
            ExecuteFunc(new Task<object>(() =>
            {
                action(p1, p2);
                return null;
            }), timeout, sleepTime);
        }

       public static void ExecuteAction<T1, T2, T3>(Action<T1, T2, T3> action, T1 p1, T2 p2, T3 p3, int timeout = DefaultTimeout, int sleepTime = DefaultSleepTime)
       {
           ExecuteFunc(new Task<object>(() =>
           {
               action(p1, p2, p3);
               return null;
           }), timeout, sleepTime);
       }
    }
}
