/*
 * Compiles the held C# source texts into an in-memory assembly with the CodeDom C# provider and
 * finds its public static methods that take one string and return a string. Call Compile first: on
 * success it rebuilds the entry-point table that SetEntryPoint and PossibleEntryPointNames read.
 * SetEntryPoint then picks the method that Run invokes. The Enabled flag and the compiled flag set
 * by Compile together decide Active.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.CodeDom.Compiler;
using System.Windows.Forms;

namespace cymetix.CSharp
{
    public class CSharpProject
    {
        /// <summary>
        /// Compile assigns this; replacing it through the setter does not rebuild the entry-point
        /// table.
        /// </summary>
        private CompilerResults compilerResults;
        public CompilerResults CompilerResults
        {
            get { return compilerResults; }
            set { compilerResults = value; }
        }
        
        /// <summary>
        /// Only a failed Compile rewrites this text, so after a later success it still holds the
        /// previous errors.
        /// </summary>
        private string compilerErrorsText;
        public string CompilerErrorsText
        {
            get { return compilerErrorsText; }
        }
        
        /// <summary>
        /// Starts with System.dll from initialize; Compile passes every entry to the compiler.
        /// </summary>
        public List<string> ReferencedAssemblies = new List<string>();

        /// <summary>
        /// 编译的 c# 代码文本, 可用来在图形界面的文本框里输入/修改 代码
        /// </summary>
        List<SourceCode> sourceCodeList = new List<SourceCode>();
        public SourceCode this[int index] {
            get { return sourceCodeList[index]; }
        }
        public int Count {
            get { return sourceCodeList.Count; }
        }
        /// <summary>
        /// Builds a new array in list order on each read, and Compile passes each element as its
        /// own source unit.
        /// </summary>
        public string[] Code {
            get {
                var codeArr = new string[sourceCodeList.Count];
                for (int i = 0; i < sourceCodeList.Count; i++) {
                    codeArr[i] = sourceCodeList[i].Code;
                }
                return codeArr;
            }
        }

        //用来存储所有可能的入口点
        Dictionary<string, MethodInfo> methodsDictionary = new Dictionary<string, MethodInfo>();

        /// <summary>
        /// 选定的入口函数名, 便于 run 函数基于它直接调用
        /// </summary>
        MethodInfo entryPoint;
        public MethodInfo EntryPoint {
            get { return entryPoint; }
            set { entryPoint = value; }
        }

        public CSharpProject() {
            initialize();
        }

        private bool enabled;
        public bool Enabled {
            get { return enabled; }
            set { enabled = value;  }
        }

        private bool compiled;
        /// <summary>
        /// True only after a successful Compile while Enabled is set.
        /// </summary>
        public bool Active {
            get { return Enabled && compiled; }
        }

        void initialize() {
            ReferencedAssemblies.Add("System.dll");

            SourceCode sourceCode = new SourceCode();
            // After construction the list always holds this one empty source, so Count starts at
            // 1.
            sourceCode.Embeded = true;
            sourceCodeList.Add(sourceCode);
        }

        /// <summary>
        /// 编译代码
        /// </summary>
        /// <returns></returns>
        public bool Compile() {
            bool succeed = true;

            // Cleared before compiling, so a failed compile leaves Active false.
            compiled = false;

            CompilerParameters parameters = new CompilerParameters();
            // In-memory output lets CompiledAssembly be used without writing a file.
            parameters.GenerateInMemory = true;
            parameters.TreatWarningsAsErrors = false;
            parameters.GenerateExecutable = false;
            parameters.CompilerOptions = "/optimize"; //  /debug+ /debug- /optimize /warnaserror

            //添加应用程序引用的外部程序集
            for (int i = 0; i < ReferencedAssemblies.Count; i++) {
                parameters.ReferencedAssemblies.Add(ReferencedAssemblies[i]);
            }

            //编译代码文本, 编译成功的话则会生成程序集
            Microsoft.CSharp.CSharpCodeProvider cp = new Microsoft.CSharp.CSharpCodeProvider();
            this.CompilerResults = cp.CompileAssemblyFromSource(parameters, Code);

            if (CompilerResults.Errors.HasErrors) //编译时出现错误
            {
                // For example, two errors give the header line followed by two error lines, each
                // ending in CRLF.
                compilerErrorsText = "Compile error:\r\n";

                foreach (CompilerError ce in CompilerResults.Errors) {
                    compilerErrorsText += ce.ToString() + "\r\n";
                }
                succeed = false;
            }
            else //编译成功
            {
                // Runs only on success; after a failed compile the table keeps the previous
                // entries.
                findAllPossibleEntryPoints();

                compiled = true;
            }
            return succeed;
        }

        /// <summary>
        /// 运行 已编译 的 c# 代码
        /// 用动态编译的代码中的函数名, 动态产生其程序集的函数对象 来 调用
        /// </summary>
        /// <returns></returns>
        public string Run(string inputValue) {
            // Static methods are invoked with a null target. This throws if no entry point was
            // set. An exception inside the invoked method arrives wrapped in a
            // TargetInvocationException.
            return (string)entryPoint.Invoke(null, new object[] { inputValue } );
        }

        /// <summary>
        /// 根据规则(特定参数类型的静态方法可以作为入口点)找到所有的入口点。
        /// </summary>
        void findAllPossibleEntryPoints() {
            try {
                // Cleared first so methods from an earlier assembly cannot stay selectable.
                methodsDictionary.Clear();
                if (CompilerResults != null && !CompilerResults.Errors.HasErrors) {
                    // Only the types of the assembly's first module are scanned.
                    foreach (Type t in CompilerResults.CompiledAssembly.GetModules()[0].GetTypes()) {
                        //遍历动态编译器在内存中生成的程序集 (程序集是一个文件, 程序的基本单元)
                        //以下为遍历类型
                        foreach (MethodInfo method in t.GetMethods()) {
                            if (method.IsStatic) {
                                ParameterInfo[] parameters = method.GetParameters(); //取得函数的所有参数
                                if (parameters.Length == 1 && parameters[0].ParameterType == typeof(System.String)) {
                                    if (method.ReturnParameter.ParameterType == typeof(System.String)) {
                                        //通过了 1个入口点检验
                                        string key = t.Name + "." + method.Name;
                                        methodsDictionary.Add(key, method);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch {
            }
        }

        /// <summary>
        /// 选择任意一个可能的入口点方法名来做运行函数
        /// 可通过列举出所有可能的入口点到 comboBox 中来选择
        /// </summary>
        /// <param name="fullMethodName"></param>
        /// <returns></returns>
        public bool SetEntryPoint(string fullMethodName)
        {
            bool found = false;
            // An unknown name returns false and leaves the current EntryPoint unchanged.
            if (methodsDictionary.ContainsKey(fullMethodName))
            {
                EntryPoint = methodsDictionary[fullMethodName];
                found = true;
            }
            return found;
        }

        /// <summary>
        /// 全部—“含”有效条件 的 入口函数名
        /// </summary>
        public List<string> PossibleEntryPointNames
        {
            get
            {
                // Returns a new list of the keys on each read, so changing it does not alter the
                // table.
                List<string> list = new List<string>();
                foreach (KeyValuePair<string,MethodInfo> pair in methodsDictionary)
                {
                    list.Add(pair.Key);
                }
                return list;
            }
        }

    }
}
