/*
 * Compiles a Visual Basic expression into a Windows Workflow activity that takes an input of type
 * TIn and returns TOut. The static constructor fills one shared import list from the types
 * reachable from TIn and TOut. Each instance applies that list before building its body, and
 * EvalWith runs the activity once through WorkflowInvoker.
 */
namespace SOLRINEX.Framework.Utils {
    using System;
    using System.Activities;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Activities.Expressions;
    using System.Activities.Statements;
    using JetBrains.Annotations;
    using Microsoft.VisualBasic.Activities;

    [PublicAPI]
    public class VbExpressionEvaluator<TIn, TOut> : Activity<TOut> {
        private static readonly VisualBasicSettings VbSettings = new VisualBasicSettings();

        [RequiredArgument]
        public InArgument<TIn> Model { get; set; }
        public string Expression { get; set; }

        static VbExpressionEvaluator() {
            AddImports(typeof (TIn), VbSettings.ImportReferences);
            AddImports(typeof (TOut), VbSettings.ImportReferences);
        }

        public VbExpressionEvaluator(string predicate) {
            VisualBasic.SetSettingsForImplementation(this, VbSettings);
            // Assigns the expression's value to the activity's built-in Result argument, whose
            // value WorkflowInvoker.Invoke returns.
            Implementation = () =>
                new Assign<TOut> {
                    Value = new InArgument<TOut>(new VisualBasicValue<TOut>(predicate)),
                    To = new ArgumentReference<TOut> {ArgumentName = "Result"}
                };
        }

        public TOut EvalWith(TIn value) {
            // The key "Model" matches the Model argument name, which is how the input value
            // reaches the running activity.
            return WorkflowInvoker.Invoke(this, new Dictionary<string, object> {{"Model", value}});
        }

        private static void AddImports(Type type, ISet<VisualBasicImportReference> imports) {
            // Primitives, void and types in the System namespace add no import and are not walked
            // further.
            if (type.IsPrimitive || type == typeof (void) || type.Namespace == "System") {
                return;
            }

            // Base type, interfaces, member signatures and generic arguments are walked only when
            // Add reports a new entry for this assembly and namespace.
            if (imports.Add(new VisualBasicImportReference {Assembly = type.Assembly.GetName().Name, Import = type.Namespace})) {
                if (type.BaseType != null) {
                    AddImports(type.BaseType, imports);
                }

                type.GetInterfaces().ForEach(i => AddImports(i, imports));

                type.GetProperties().ForEach(p => AddImports(p.PropertyType, imports));

                type.GetMethods().ForEach(m => {
                    AddImports(m.ReturnType, imports);
                    m.GetParameters().ForEach(p => AddImports(p.ParameterType, imports));
                    if (m.IsGenericMethod) {
                        m.GetGenericArguments().ForEach(a => AddImports(a, imports));
                    }
                });

                if (type.IsGenericType) {
                    type.GetGenericArguments().ForEach(a => AddImports(a, imports));
                }
            }
        }
    }
}
