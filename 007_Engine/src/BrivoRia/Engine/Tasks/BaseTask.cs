using System;
using BrivoRia.Engine.EventArguments;
using log4net;

namespace BrivoRia.Engine.Tasks
{
    /// <summary>
    /// Задача
    /// </summary>
    public abstract class BaseTask
    {
        private TaskProgressData progressData;
        private TaskState currentState;
        /// <summary>
        /// A report of exactly 0 percent is treated as marquee, so a real 0 percent cannot be
        /// shown.
        /// </summary>
        protected const int MarqueeProgress = 0;
        private readonly object syncLock = new object();
        private double progressAccumulator;
        private int lastReportedPercent;
        private double stepWeight;
        private bool cancelRequested;

        /// <summary>
        /// Обработка задачи (т.е. исполнение)
        /// </summary>
        /// <param name="data">Данные, с которыми работает задача</param>
        public abstract TaskWorkResult Execute(object data);

        protected BaseTask()
        {
        }

        /// <summary>
        /// Событие получения сообщения
        /// </summary>
        public event EventHandler<TaskStateChangedEventArgs> StateChanged;
        
        /// <summary>
        /// Получить текущее состояние
        /// </summary>
        /// <returns></returns>
        internal TaskState GetCurrentState()
        {
            return currentState;
        }

        /// <summary>
        /// Выставить состояние
        /// </summary>
        /// <param name="state">Состояние</param>
        internal void ChangeState(TaskState state)
        {
            // This check runs outside the lock; two threads can both pass it and raise the event
            // twice.
            if (state == currentState)
            {
                return;
            }

            lock (syncLock)
            {
                currentState = state;
                OnStateChanged(new TaskStateChangedEventArgs(-1, GetCurrentState(), Data, false));
            }
        }

        /// <summary>
        /// Ожидание отмены
        /// </summary>
        public bool CancelationPending
        {
            get { return cancelRequested; }
        }

        private void SetCancelRequested(bool value)
        {
            cancelRequested = value;
        }
        
        /// <summary>
        /// Данные об состоянии выполнения задачи
        /// </summary>
        public TaskProgressData Data
        {
            get 
            {
                if (progressData == null)
                {
                    progressData = new TaskProgressData();
                }
                return progressData;
            }
            protected set 
            {
                if (ReferenceEquals(progressData, value))
                {
                    return;
                }
                progressData = value;
                ReportProgress();
            }
        }

        /// <summary>
        /// Отменить задачу
        /// </summary>
        public virtual void Cancel()
        {
            // The Canceling event fires before the flag is set, so a handler that reads
            // CancelationPending can still see false.
            ChangeState(TaskState.Canceling);
            lock (syncLock)
            {
                SetCancelRequested(true);
            }
        }

        /// <summary>
        /// Сообщить прогресс исполнения
        /// </summary>
        protected void ReportProgress()
        {
            ReportProgress(-1);
        }

        /// <summary>
        /// Сообщить прогресс исполнения
        /// </summary>
        protected void ReportProgress(int persentage)
        {
            OnStateChanged(new TaskStateChangedEventArgs(persentage, GetCurrentState(), Data, persentage == MarqueeProgress));
        }

        /// <summary>
        /// Генерация события
        /// </summary>
        /// <param name="e">Параметры, сопоставленные данному событию</param>
        protected void OnStateChanged(TaskStateChangedEventArgs e)
        {
            if (StateChanged != null)
            {
                StateChanged(this, e);
            }
        }

        /// <summary>
        /// Привести в начальное состояние сообщение о выполнении задач
        /// </summary>
        /// <param name="stepCount">Кол-во шагов</param>
        protected void InitProgress(double stepCount)
        {
            InitProgress(stepCount, stepCount);
        }

        /// <summary>
        /// Привести в начальное состояние сообщение о выполнении задач
        /// </summary>
        /// <param name="stepCount">Кол-во шагов</param>
        /// <param name="itemsCount">Кол-во итемов, которые ходим вернуть</param>
        protected void InitProgress(double stepCount, double itemsCount)
        {
            Data.AllItemsCount = itemsCount;
            Data.ProcessedItemsCount = 0;
            progressAccumulator = 0;
            lastReportedPercent = 0;
            // Each step adds 100/stepCount percent; with stepCount 8 that is 12.5, so reports go
            // 12, 25, 37 and so on. A stepCount of 0 makes it infinity.
            stepWeight = 100.0 / stepCount;
        }

        /// <summary>
        /// Сделать один шаг решения задач
        /// </summary>
        protected void DoProgressStep()
        {
            lock (syncLock)
            {
                // The count stops growing only once it has reached the total, so a single step can
                // overshoot it. Percent is advanced even when the count is not.
                if (Data.AllItemsCount > 0 && Data.ProcessedItemsCount < Data.AllItemsCount)
                {
                    Data.ProcessedItemsCount += 1;
                }

                AdvanceProgress(1);
            }
        }

        /// <summary>
        /// Сделать один шаг решения задач
        /// </summary>
        protected void DoProgressStep(int processedItemsCount)
        {
            lock (syncLock)
            {
                if (Data.AllItemsCount > 0 && Data.ProcessedItemsCount < Data.AllItemsCount)
                {
                    Data.ProcessedItemsCount += processedItemsCount;
                }

                AdvanceProgress(processedItemsCount);
            }
        }

        /// <summary>
        /// Прогресс на 100%
        /// </summary>
        protected void DoProgressStepAllData()
        {
            lock (syncLock)
            {
                Data.ProcessedItemsCount = Data.AllItemsCount;
                // This sets items to the total, but percent still moves by one step only and does
                // not jump to 100.
                AdvanceProgress(1);
            }
        }

        private void AdvanceProgress(int stepCount)
        {
            progressAccumulator += stepWeight * stepCount;
            // Only whole-percent changes are reported; fractions accumulate silently.
            if (lastReportedPercent == (int)progressAccumulator)
            {
                return;
            }

            lastReportedPercent = (int)progressAccumulator;
            ReportProgress(lastReportedPercent);
        }
    }

    /// <summary>
    /// Задача (в качестве исполняемого объекта получает обьект типа TInputType)
    /// </summary>
    /// <typeparam name="TInputType"></typeparam>
    public abstract class BaseTask<TInputType> : BaseTask
    {
        protected abstract TaskWorkResult Execute(TInputType data);

        protected static readonly ILog log = LogManager.GetLogger(typeof (BaseTask<TInputType>));

        /// <summary>
        /// Обработка задачи (т.е. исполнение)
        /// </summary>
        /// <param name="data">Данные, с которыми работает задача</param>
        public override TaskWorkResult Execute(object data)
        {
            try
            {
                ChangeState(TaskState.Preparing);
                // A data object of the wrong type throws InvalidCastException here, and that ends
                // in the Error state.
                var callData = (TInputType) data;
                Prepare(callData);
                // Prepared and Executing are raised back to back; handlers see both.
                ChangeState(TaskState.Prepared);
                ChangeState(TaskState.Executing);
                var result = Execute(callData);
                // A cancel that arrives after Execute returns still marks the result Canceled; an
                // Error result (a group whose task failed) stays Error.
                var finalState = CancelationPending ? TaskState.Canceled : result.TaskState == TaskState.Error ? TaskState.Error : TaskState.Executed;
                ChangeState(finalState);
                // A null result from Execute(TInputType) throws here, and the Error state then
                // follows the Executed event.
                result.TaskState = finalState;
                return result;
            }
            catch (Exception ex)
            {
                ChangeState(TaskState.Error);
                log.Error(ex);
                return new TaskWorkResult {Exception = ex, TaskState = TaskState.Error};
            }
        }

        protected virtual void Prepare(TInputType data)
        {
        }
    }

    /// <summary>
    /// Результат работы задачи. 
    /// </summary>
    public class TaskWorkResult
    {
        public static readonly TaskWorkResult Empty = new TaskWorkResult();

        /// <summary>
        /// Имя задачи
        /// </summary>
        public string TaskName { get; set; }

        /// <summary>
        /// Данные обратного вызова. 
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// В случае ошибки вернет здесь исключение, которая вызвала ошибку 
        /// </summary>
        public Exception Exception { get; set; }

        /// <summary>
        /// Состояние, в котором задача завершила работу
        /// </summary>
        public TaskState TaskState { get; set; }
    }
}
