/*
 * Runs data objects as background tasks on a worker thread owned by each engine. At construction
 * it scans the assemblies under this assembly's directory that reference this assembly. It pairs
 * types marked with the task and task-data attributes by task name, and it collects methods marked
 * as callbacks under the same names. BeginTask(object) finds the registration whose data type
 * matches the object exactly, creates the task and enqueues it, either in a static queue shared by
 * every engine or in the open group's inner queue. The worker drains the shared queue, runs each
 * task, forwards its state events through CurrentTaskStateChanged and passes its result to the
 * callbacks registered under its name. A group is opened by TaskGroupInitiator, filled by
 * BeginTask calls and put on the shared queue as one item by AcceptTaskGroup before the scope is
 * disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using BrivoRia.Core.Helpers;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.EventArguments;
using BrivoRia.Engine.Exceptions;
using BrivoRia.Engine.Tasks;
using log4net;

namespace BrivoRia.Engine
{
    /// <summary>
    /// Базовый класс для всего, что можно исполнять в фоне
    /// </summary>
    public abstract partial class BaseEngine
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof (BaseEngine));
        /// <summary>
        /// Receives each task's execution time through the PerformanceMeter wrapped around it in
        /// EngineHandler.
        /// </summary>
        private static readonly ILog PerformanceLogger = LogManager.GetLogger("PerformanceLogger");
        /// <summary>
        /// Static, so one queue is shared by every engine instance in the process; the worker loop
        /// and both CancelTask overloads lock on this object while they touch it.
        /// </summary>
        private static readonly TaskQueue Tasks = new TaskQueue();

        /// <summary>
        /// Пул задач, которые ждут исполнения
        /// Пул подключен к переменной Tasks, которая представляет собой очередь задач, ждущих исполнения
        /// Трюк заключается в том, что группа задач добавляется в очередь задач атомарно
        /// </summary>
        private QueuedTask _taskGroup;
        /// <summary>
        /// Worker thread; BeginTask replaces it with a new started thread whenever it is not alive,
        /// because a finished Thread cannot be started again.
        /// </summary>
        private Thread _thread;
        /// <summary>
        /// Task name mapped to the callback methods found by FillTaskFacilities; OnTaskFinished
        /// invokes every method under the finished task's name.
        /// </summary>
        private Dictionary<string, List<MethodInfo>> _mapTaskFacility;
        private EngineState _state;
        /// <summary>
        /// Sequence counter shared by single tasks and groups; GenerateHandler returns the current
        /// value and then increments it.
        /// </summary>
        private long _handler;
        /// <summary>
        /// Each registration pairs a data type and a task type under one task name; either side
        /// stays null until a type carrying the matching attribute has been scanned.
        /// </summary>
        private readonly List<TaskRegistration> _loadedTypes = new List<TaskRegistration>();
        private readonly object _sync = new object();
        /// <summary>
        /// The item the worker is running; EngineHandler clears it after each run, and it is read
        /// by cancellation, descriptors and event forwarding.
        /// </summary>
        private QueuedTask _currentTask;

        protected BaseEngine()
        {
            // This thread is never started here; the first BeginTask finds it not alive and starts
            // a replacement.
            _thread = new Thread(EngineHandler);
            // The two scans walk the same supplier assemblies but fill separate collections, so
            // neither depends on the other.
            LoadAllEngineTasks();
            FillTaskFacilities();
        }

        public event EventHandler<TaskStateChangedEventArgs> CurrentTaskStateChanged;

        public event EventHandler EngineStateChanged;

        public event EventHandler TaskEnqueued;

        /// <summary>
        /// Состояние движка
        /// </summary>
        public EngineState State
        {
            get { return _state; }
            set
            {
                // EngineStateChanged fires only on a real change, and it fires on the thread that
                // sets State, which is the worker inside EngineHandler.
                if (_state != value)
                {
                    _state = value;
                    if (EngineStateChanged != null)
                    {
                        EngineStateChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Запускает новую задачу данного объекта на исполнение
        /// </summary>
        /// <param name="data">Обьект-контроллер, который несет в себе исполняемую задачу</param>
        /// <returns></returns>
        public long BeginTask(object data)
        {

            // Null is rejected before lookup because CreateTask calls data.GetType().
            if (data == null)
            {
                throw new NullReferenceException(@"Переданный в парамерт data обьект не содержит исполняемой задачи");
            }

            // CreateTask compares the exact runtime type, so an instance of a subclass of a
            // registered data type finds no registration and gets null.
            var task = CreateTask(data);

            if (task == null)
            {
                Logger.Error(string.Format("Попытка начать задачу на типе {0}, для которой отсутствует обработчик", data.GetType()));
                // long.MinValue marks data with no registered task; generated handlers count up
                // from 0.
                return long.MinValue;
            }

            // Routed through the overload that adds the task to the open group, if one exists.
            return BeginTask(task);
        }

        /// <summary>
        /// Отменяет выполнение задачи
        /// </summary>
        /// <param name="handler">Дескриптор задачи</param>
        public void CancelTask(long handler)
        {
            // The running item is checked first; Cancel only sets the task's state and its
            // cancellation flag, so a running task stops only if its own Execute checks
            // CancelationPending.
            if (_currentTask != null && _currentTask.GetSequenceNumber() == handler)
            {
                _currentTask.GetTask().Cancel();
                return;
            }

            // Queued items with this handler are flagged, and EngineHandler skips them when they
            // are dequeued; a group's handler flags the whole group item.
            lock (Tasks)
            {
                foreach (var task in Tasks)
                {
                    if (task.GetSequenceNumber() == handler)
                    {
                        task.GetTask().Cancel();
                    }
                }
            }
        }

        /// <summary>
        /// Отменяет выполнение задачи
        /// </summary>
        /// <param name="taskName">Имя задачи</param>
        public void CancelTask(string taskName)
        {
            // A match on the running task is cancelled through the handler overload; unlike that
            // overload, this one then still scans the queue, so every item with this display name
            // is cancelled.
            if (_currentTask != null && _currentTask.GetDisplayName() == taskName)
            {
                CancelTask(_currentTask.GetSequenceNumber());
            }

            lock (Tasks)
            {
                foreach (var task in Tasks)
                {
                    if (task.GetDisplayName() == taskName)
                    {
                        CancelTask(task.GetSequenceNumber());
                    }
                }    
            }
        }

        /// <summary>
        /// Only one group may be open per engine; opening a second one before EndTaskGroup throws
        /// EngineException.
        /// </summary>
        internal void StartTaskGroup(string groupName)
        {
            if (_taskGroup != null)
            {
                throw new EngineException("Внутренняя ошибка обьекта", @"Задача на формирование пула задач не может быть начата. Обнаружен ранее начатый пул задач. Пул должен быть закрыт перед открытием нового");
            }

            // The group item wraps a GroupRootTask, uses the group name as both its argument and
            // its display name, and takes its sequence number now, before any member is added.
            _taskGroup = new QueuedTask(new GroupRootTask(), groupName, groupName, GenerateHandler());
        }

        internal void EndTaskGroup()
        {
            // Dropping the reference discards an unaccepted group together with the tasks already
            // added to it.
            _taskGroup = null;
        }

        /// <summary>
        /// Passing null as the group puts the group item itself on the shared queue instead of into
        /// its own inner queue; with no open group, BeginTask(null, null) returns 0.
        /// </summary>
        public long AcceptTaskGroup()
        {
            var handler = BeginTask(_taskGroup, null);
            // The scope's Dispose calls EndTaskGroup again afterwards, which only clears the
            // already null field.
            EndTaskGroup();
            return handler;
        } 

        public IDisposable TaskGroupInitiator(string groupName)
        {
            // Creating the scope opens the group and disposing it closes it, so AcceptTaskGroup
            // must run inside the using block; for example, inside using
            // (engine.TaskGroupInitiator("g")), two BeginTask calls followed by AcceptTaskGroup
            // enqueue both tasks as one item.
            return new TaskGroupScope(this, groupName);
        }

        /// <summary>
        /// Получить запускающие дескрипторы определенного типа
        /// </summary>
        public IEnumerable<TaskDescriptor> GetTaskDescriptors()
        {
            var descriptors = new List<TaskDescriptor>();
            // Snapshot order is the running item first, then the queued items in queue order; a
            // queued group appears as one descriptor with the group's handler.
            lock (_sync)
            {
                if (_currentTask != null)
                {
                    descriptors.Add(new TaskDescriptor(_currentTask.GetDisplayName(), _currentTask.GetSequenceNumber()));
                }
                
                foreach (var t in Tasks)
                {
                    descriptors.Add(new TaskDescriptor(t.GetDisplayName(), t.GetSequenceNumber()));
                }
            }

            return descriptors;
        }

        /// <summary>
        /// Запускает новую задачу данного объекта на исполнение
        /// </summary>
        /// <param name="task">task — Обьект-контроллер, который несет в себе исполняемую задачу</param>
        /// <returns></returns>
        private long BeginTask(QueuedTask task)
        {
            // Picks up the currently open group, if any, so the task joins it rather than the
            // shared queue.
            return BeginTask(task, _taskGroup);
        }

        /// <summary>
        /// Запускает новую задачу данного объекта на исполнение
        /// </summary>
        /// <param name="task">task — Обьект-контроллер, который несет в себе исполняемую задачу</param>
        /// <param name="taskGroup">Задачи-компаньоны</param>
        /// <returns></returns>
        private long BeginTask(QueuedTask task, QueuedTask taskGroup)
        {

            if (task == null)
            {
                return 0;
            }

            // While a group is open, the task goes into the group's inner queue and the group's
            // handler is returned, so callers track and cancel the group as a unit; nothing
            // reaches the shared queue or the worker yet.
            if (taskGroup != null)
            {
                ((GroupRootTask)_taskGroup.GetTask()).GetTaskQueue().Enqueue(task);
                return _taskGroup.GetSequenceNumber();
            }
            Tasks.Enqueue(task);
            Logger.DebugFormat("Задача \"{0}\" запущениа. Обработка данных начинается асинхронно.", task.GetDisplayName());

            // IsAlive is false before the first start and again after the worker has exited on an
            // empty queue, so a new thread is created in both cases.
            if (!_thread.IsAlive)
            {
                _thread = new Thread(EngineHandler);    
                _thread.Start();
            }

            // Raised on the caller's thread, possibly after the worker has already dequeued the
            // task.
            OnTaskEnqueued(EventArgs.Empty);
            return task.GetSequenceNumber();
        }

        /// <summary>
        /// Returns and then increments under the lock, so the first call returns 0, the next 1, and
        /// no two calls return the same value.
        /// </summary>
        private long GenerateHandler()
        {
            lock (_sync)
            {
                return _handler++;
            }
        }

        private QueuedTask CurrentTask
        {
            get { return _currentTask; }
            set
            {
                _currentTask = value;
            }
        }

        private QueuedTask CreateTask(object data)
        {
            try
            {
                // Uses the first registration whose data type equals the object's type; a
                // registration with no task type makes GetAssembly throw, and the catch below then
                // logs it and returns null.
                var registration = _loadedTypes.Find(x => x.DataType == data.GetType());
                if (registration == null)
                {
                    return null;
                }

                // The task is created through its parameterless constructor; the data object
                // becomes the argument later passed to Execute, and the registered task name
                // becomes the display name.
                return new QueuedTask(
                            Assembly
                                .GetAssembly(registration.TaskType)
                                .CreateInstance(registration.TaskType.FullName) as BaseTask,
                            data,
                            registration.TaskName,
                            GenerateHandler());
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }

            return null;
        }

        private void EngineHandler()
        {
            // Busy for the whole drain; the loop ends only when it finds the queue empty.
            State = EngineState.IsBusy;
            while (true)
            {
                lock (Tasks)
                {
                    // The worker marks itself Awaiting and exits on an empty queue; the next
                    // BeginTask starts a fresh thread.
                    if (Tasks.Count == 0)
                    {
                        State = EngineState.Awaiting;
                        break;
                    }

                    // Dequeued under the same lock that CancelTask holds while scanning, so an
                    // item is either still queued or already current during a cancel.
                    CurrentTask = Tasks.Dequeue();
                }

                try
                {
                    // Disposing the meter logs the elapsed time under the task's display name; the
                    // continue below also disposes it.
                    using (var performanceMeter = new PerformanceMeter(string.Format("{0} task execute time", CurrentTask.GetDisplayName()), PerformanceLogger))
                    {
                        // Items cancelled while they were queued are skipped without running and
                        // without calling any callback.
                        if (CurrentTask.GetTask().CancelationPending)
                        {
                            continue;
                        }

                        // The engine subscribes only for the duration of the run, so forwarded
                        // events are tagged from this engine's current item; it unsubscribes after
                        // the callbacks.
                        CurrentTask.GetTask().StateChanged += OnTaskStateChanged;
                        Logger.DebugFormat("Задача \"{0}\" начала работу", CurrentTask.GetDisplayName());
                        // Receives the argument stored in the queued item; for a group, that
                        // argument is the group name.
                        var taskResult = CurrentTask.GetTask().Execute(CurrentTask.GetTaskArgument());
                        Logger.DebugFormat("Задача \"{0}\" закончила работу", CurrentTask.GetDisplayName());

                        // Callbacks run on the worker thread before the next item is dequeued.
                        OnTaskFinished(CurrentTask.GetDisplayName(), taskResult);

                        CurrentTask.GetTask().StateChanged -= OnTaskStateChanged;
                    }
                }
                catch (Exception ex)
                {
                    // A failure in a task or callback is logged, and the loop goes on with the
                    // next item.
                    Logger.Error(ex);
                }
                CurrentTask = null;
            }
        }

        /// <summary>
        /// Событие АСИНХРОННОГО получения сообщения
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void OnTaskStateChanged(object sender, TaskStateChangedEventArgs eventArgs)
        {
            // The task's own event args carry no name or handler, so they are filled from
            // CurrentTask; this runs on whichever thread raised the task's event.
            eventArgs.TaskName = CurrentTask.GetDisplayName();
            eventArgs.Handler = CurrentTask.GetSequenceNumber();
            // Subscribers receive the task, not the engine, as sender.
            if (CurrentTaskStateChanged != null)
            {
                CurrentTaskStateChanged(sender, eventArgs);
            }
        }

        private void OnTaskEnqueued(EventArgs eventArgs)
        {
            if (TaskEnqueued != null)
            {
                TaskEnqueued(this, eventArgs);
            }
        }

        private void OnTaskFinished(string taskName, TaskWorkResult taskResult)
        {
            // Looked up by display name, which for created tasks is the attribute's task name, the
            // same key under which callbacks are registered.
            if (!_mapTaskFacility.ContainsKey(taskName))
            {
                return;
            }
            // Stamps the result with the display name before handing it to the callbacks.
            taskResult.TaskName = CurrentTask.GetDisplayName();
            foreach (var taskProc in _mapTaskFacility[taskName])
            {
                // Each callback is invoked with this engine as its target and the result as its
                // only argument; if one throws, the remaining callbacks are skipped and the worker
                // logs the error.
                taskProc.Invoke(this, new object[] {taskResult});
            }
        }

        /// <summary>
        /// Метод, прочесывает текущую директорию на предмет поиска задач, исполняемых движком
        /// </summary>
        private void LoadAllEngineTasks()
        {
            // An assembly that fails to load is logged and skipped; the other assemblies are still
            // scanned.
            foreach (var path in GetSupplierAssemblies())
            {
                Assembly supplierAssembly;

                try
                {
                    supplierAssembly = Assembly.LoadFrom(path);
                }
                catch (Exception exception)
                {
                    Logger.Error(exception);
                    continue; 
                }
                var types = GetLoadableTypes(supplierAssembly);
                foreach (var type in types)
                {
                    try
                    {
                        // Both lookups run for every type, so a type carrying both attributes is
                        // registered as both the data type and the task type.
                        LoadData(type);
                        LoadTasks(type);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Первичная загрузка задач (Tasks)
        /// </summary>
        /// <param name="type">Тип для загрузки</param>
        private void LoadTasks(Type type)
        {
            // Inheritance is off, so an attribute on a base class does not register a derived
            // type.
            var taskAttributes 
                = type.GetCustomAttributes(typeof (EngineTaskAttribute), false);

            if (taskAttributes == null || taskAttributes.Length == 0)
            {
                return;
            }

            // Only the first attribute counts.
            var taskAttr = (EngineTaskAttribute) taskAttributes[0];
            // Merges with a registration created by the data side. For example, data type D with
            // the data attribute "X" gives (D, null, "X"); task type T with the task attribute "X"
            // then completes it as (D, T, "X"). A later task type with the same name overwrites T.
            var registration = _loadedTypes.Find(x => x.TaskName == taskAttr.TaskName);

            if (registration != null)
            {
                registration.TaskType = type;
                return;
            }

            _loadedTypes.Add(new TaskRegistration(null, type, taskAttr.TaskName));
        }

        /// <summary>
        /// Первичная загрузка данных (Data)
        /// </summary>
        /// <param name="type">Тип для загрузки</param>
        private void LoadData(Type type)
        {
            var taskAttributes
                = type.GetCustomAttributes(typeof(EngineTaskDataAttribute), false);

            if (taskAttributes == null || taskAttributes.Length == 0)
            {
                return;
            }

            var taskAttr = (EngineTaskDataAttribute) taskAttributes[0];
            // Mirror of LoadTasks: it completes a registration created by the task side, or
            // overwrites an earlier data type with the same name.
            var registration = _loadedTypes.Find(x => x.TaskName == taskAttr.TaskName);

            if (registration != null)
            {
                registration.DataType = type;
                return;
            }

            _loadedTypes.Add(new TaskRegistration(type, null, taskAttr.TaskName));
        }

        /// <summary>
        /// The types of an assembly that load here; types that need a library the runtime lacks
        /// (WPF under Mono) are left out.
        /// </summary>
        private static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
        {
            try
            {
                // GetTypes throws ReflectionTypeLoadException if any type fails to load; that
                // exception's Types array holds null in place of each failed type, and those nulls
                // are filtered out.
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException exception)
            {
                return exception.Types.Where(type => type != null);
            }
        }

        /// <summary>
        /// Метод, очерчивает пути поиска реализации обратного вызова задачи
        /// </summary>
        private void FillTaskFacilities()
        {
            try
            {
                // The map is rebuilt from scratch; a failure outside the per-type catch, such as a
                // load error, ends the scan and leaves the entries gathered so far.
                _mapTaskFacility = new Dictionary<string, List<MethodInfo>>();
                foreach (var path in GetSupplierAssemblies())
                {
                    var assembly = Assembly.LoadFile(path);
                    foreach (var type in GetLoadableTypes(assembly))
                    {
                        // A type whose members need a library the runtime lacks is skipped.
                        try
                        {
                            // Only public methods are scanned, including inherited ones, and
                            // inherited attributes count.
                            foreach (var method in type.GetMethods())
                            {
                                var attrs =
                                    method.GetCustomAttributes(
                                        typeof (EngineTaskCallBackMethodAttribute), true)
                                    as EngineTaskCallBackMethodAttribute[];
                                if (attrs == null || attrs.Length == 0)
                                {
                                    continue;
                                }

                                foreach (var attr in attrs)
                                {
                                    // A method with several attributes is registered under each of
                                    // their task names, and each registration adds one more
                                    // invocation.
                                    if (!_mapTaskFacility.ContainsKey(attr.TaskName))
                                    {
                                        _mapTaskFacility.Add(
                                            attr.TaskName,
                                            new List<MethodInfo>
                                                {
                                                    method
                                                });
                                    }
                                    else
                                    {
                                        _mapTaskFacility[attr.TaskName].Add(method);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// Получает морфосборки из текущей директории
        /// </summary>
        /// <returns>Морфосборки-поставщики</returns>
        private IEnumerable<string> GetSupplierAssemblies()
        {
            var result = new List<string>();
            // The search root is the directory holding this engine's assembly, not the process's
            // working directory.
            var executingDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // GetDirectoryName returns null for a root path; the result is then an empty list.
            if (executingDirectory == null)
            {
                return result;
            }
            
            // Recursive search, so assemblies in subfolders are included as well.
            result.AddRange(
                Directory.GetFiles(
                    executingDirectory,
                    "*.dll",
                    SearchOption.AllDirectories));
            result.AddRange(
                Directory.GetFiles(
                    executingDirectory,
                    "*.exe",
                    SearchOption.AllDirectories));
            
            var executingAssemblyName = Assembly.GetExecutingAssembly().FullName;
           var supplierPaths = new List<string>();
           

            // ReSharper disable LoopCanBeConvertedToQuery
            foreach (var path in result)
            // ReSharper restore LoopCanBeConvertedToQuery
            {
                try
                {
                    // Reflection-only loading reads metadata without running code; files built for
                    // a different runtime image version than this assembly are skipped.
                    var asm = Assembly.ReflectionOnlyLoadFrom(path);
                    if (asm.ImageRuntimeVersion != Assembly.GetExecutingAssembly().ImageRuntimeVersion)
                    {
                        continue;
                    }

                    // An assembly counts as a supplier only if it directly references this exact
                    // assembly, compared by full name, which includes version, culture and public
                    // key token.
                    foreach (var referencedAssembly in asm.GetReferencedAssemblies())
                    {
                      if (referencedAssembly.FullName == executingAssemblyName )
                            {
                                supplierPaths.Add(path);
                                break;
                            }

                    }
                }
                catch (BadImageFormatException ex)
                {
                    // Native or non-.NET files land here and are logged only at Debug level.
                    Logger.Debug(ex);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            }

            return supplierPaths;
        }

        /// <summary>
        /// Объект-инициалатор обеспечивает открытие и закрытие набора задач. 
        /// После его создания все задачи, внесенные\добавленные в обьект BaseEngine
        /// имеют возможность выполнится атомарно, без вмешательства первого в очереди исполнения обьекта
        /// </summary>
        private sealed partial class TaskGroupScope : IDisposable
        {
            private BaseEngine _engine;

            /// <summary>
            /// Opening happens in the constructor, so a second scope created while one is open
            /// throws before it is returned.
            /// </summary>
            public TaskGroupScope(BaseEngine engine, string groupName)
            {
                Init(engine);
                GetEngine().StartTaskGroup(groupName);
            }

            private void Init(BaseEngine engine)
            {
                _engine = engine;
            }

            private BaseEngine GetEngine()
            {
                return _engine;
            }

            /// <summary>
            /// Closes the group; a group not accepted by then is dropped.
            /// </summary>
            public void Dispose()
            {
                GetEngine().EndTaskGroup();
            }
        }

        private sealed partial class TaskRegistration
        {
            private Type _dataType;
            private Type _taskType;
            private string _taskName;

            /// <summary>
            /// Either type may be null here; the other side's scan fills it in later.
            /// </summary>
            public TaskRegistration(Type dataType, Type taskType, string taskName)
            {
                DataType = dataType;
                TaskType = taskType;
                TaskName = taskName;
            }

            public Type DataType
            {
                get { return _dataType; }
                set { _dataType = value; }
            }

            public Type TaskType
            {
                get { return _taskType; }
                set { _taskType = value; }
            }

            public string TaskName
            {
                get { return _taskName; }
                set { _taskName = value; }
            }
        }
    }
}
