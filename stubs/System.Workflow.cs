// Stand-in for Windows Workflow Foundation 3 (System.Workflow.*): only the members MIBERA's workflow calls, run synchronously.
namespace System.Workflow.ComponentModel {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Workflow.Activities;

    /// <summary>
    /// Only Closed exists here, so every activity ends when Execute returns; WF3 also has Executing
    /// and other states, which a custom activity returns to keep running.
    /// </summary>
    public enum ActivityExecutionStatus {
        Closed
    }

    public sealed class ActivityExecutionContext {
        internal ActivityExecutionContext() {
        }
    }

    public sealed class DependencyProperty {
        private DependencyProperty(Type propertyType) {
            this.PropertyType = propertyType;
        }

        public Type PropertyType { get; }

        /// <summary>
        /// This stub ignores name and ownerType and just makes a new key object; in WF3 the
        /// property is registered under its name for the owner type.
        /// </summary>
        public static DependencyProperty Register(string name, Type propertyType, Type ownerType) {
            return new DependencyProperty(propertyType);
        }
    }

    public class ActivityBind {
        public string Name { get; set; }

        public string Path { get; set; }

        public object GetRuntimeValue(Activity activity) {
            Activity target = activity;
            while (target.Name != this.Name) {
                target = target.Parent;
            }
            return target.GetType().GetProperty(this.Path).GetValue(target);
        }
    }

    public class WorkflowTerminatedException : Exception {
    }

    public abstract class ActivityCondition {
        public abstract bool Evaluate(Activity activity);
    }

    public class Activity {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        public string Name { get; set; }

        public CompositeActivity Parent { get; internal set; }

        public object GetValue(DependencyProperty dependencyProperty) {
            if (!this.values.TryGetValue(dependencyProperty, out object value)) {
                return dependencyProperty.PropertyType.IsValueType ? Activator.CreateInstance(dependencyProperty.PropertyType) : null;
            }
            return value is ActivityBind bind ? bind.GetRuntimeValue(this) : value;
        }

        public void SetValue(DependencyProperty dependencyProperty, object value) {
            this.values[dependencyProperty] = value;
        }

        public void SetBinding(DependencyProperty dependencyProperty, ActivityBind bind) {
            this.values[dependencyProperty] = bind;
        }

        protected internal virtual ActivityExecutionStatus Execute(ActivityExecutionContext executionContext) {
            return ActivityExecutionStatus.Closed;
        }

        // Runs the activity, yielding the event handlers it waits on each time it has to wait.
        internal virtual IEnumerable<HandleExternalEventActivity[]> Run() {
            this.Execute(new ActivityExecutionContext());
            yield break;
        }
    }

    public class ActivityCollection : Collection<Activity> {
        private readonly CompositeActivity owner;

        internal ActivityCollection(CompositeActivity owner) {
            this.owner = owner;
        }

        protected override void InsertItem(int index, Activity item) {
            item.Parent = this.owner;
            base.InsertItem(index, item);
        }
    }

    public class CompositeActivity : Activity {
        public CompositeActivity() {
            this.Activities = new ActivityCollection(this);
        }

        public ActivityCollection Activities { get; }

        protected bool CanModifyActivities { get; set; }

        internal override IEnumerable<HandleExternalEventActivity[]> Run() {
            foreach (Activity activity in this.Activities) {
                foreach (HandleExternalEventActivity[] waiting in activity.Run()) {
                    yield return waiting;
                }
            }
        }
    }

    public sealed class TerminateActivity : Activity {
        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext) {
            throw new WorkflowTerminatedException();
        }
    }
}

namespace System.Workflow.ComponentModel.Compiler {
    using System;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WorkflowMarkupSourceAttribute : Attribute {
        public WorkflowMarkupSourceAttribute(string fileName, string md5Digest) {
        }
    }
}

namespace System.Workflow.Activities {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Workflow.ComponentModel;
    using System.Workflow.Runtime;

    public class SequentialWorkflowActivity : CompositeActivity {
    }

    public sealed class EventDrivenActivity : CompositeActivity {
    }

    public sealed class IfElseBranchActivity : CompositeActivity {
        public ActivityCondition Condition { get; set; }
    }

    public sealed class IfElseActivity : CompositeActivity {
        internal override IEnumerable<HandleExternalEventActivity[]> Run() {
            Activity branch = this.Activities.FirstOrDefault(activity => ((IfElseBranchActivity)activity).Condition?.Evaluate(activity) ?? true);
            return branch == null ? [] : branch.Run();
        }
    }

    public sealed class ListenActivity : CompositeActivity {
        internal override IEnumerable<HandleExternalEventActivity[]> Run() {
            HandleExternalEventActivity[] handlers = this.Activities.Select(branch => (HandleExternalEventActivity)((CompositeActivity)branch).Activities[0]).ToArray();
            yield return handlers;
            foreach (HandleExternalEventActivity[] waiting in handlers.First(handler => handler.Received != null).Parent.Run()) {
                yield return waiting;
            }
        }
    }

    public class HandleExternalEventActivity : Activity {
        public string EventName { get; set; }

        public Type InterfaceType { get; set; }

        internal ExternalDataEventArgs Received { get; set; }

        protected virtual void OnInvoked(EventArgs e) {
        }

        internal override IEnumerable<HandleExternalEventActivity[]> Run() {
            if (this.Received == null) {
                yield return [this];
            }
            ExternalDataEventArgs received = this.Received;
            this.Received = null;
            this.OnInvoked(received);
            this.Execute(new ActivityExecutionContext());
        }
    }

    [AttributeUsage(AttributeTargets.Interface)]
    public sealed class ExternalDataExchangeAttribute : Attribute {
    }

    [Serializable]
    public class ExternalDataEventArgs : EventArgs {
        public ExternalDataEventArgs(Guid instanceId) {
            this.InstanceId = instanceId;
        }

        public Guid InstanceId { get; }
    }

    public class ExternalDataExchangeService {
        internal WorkflowRuntime Runtime { get; set; }

        public void AddService(object service) {
            foreach (Type interfaceType in service.GetType().GetInterfaces().Where(type => type.IsDefined(typeof(ExternalDataExchangeAttribute), false))) {
                foreach (EventInfo eventInfo in interfaceType.GetEvents()) {
                    EventHandler<ExternalDataEventArgs> handler = (sender, e) => this.Runtime.GetWorkflow(e.InstanceId).Deliver(interfaceType, eventInfo.Name, e);
                    eventInfo.AddEventHandler(service, Delegate.CreateDelegate(eventInfo.EventHandlerType, handler.Target, handler.Method));
                }
            }
        }
    }
}

namespace System.Workflow.Activities.Rules {
    using System;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using System.Workflow.ComponentModel;

    /// <summary>
    /// Only value-equality comparisons, property reads, this and string literals are evaluated,
    /// read straight from the .rules XML resource; anything else throws NotSupportedException,
    /// whereas WF3 rule conditions accept a far wider set of CodeDom expressions.
    /// </summary>
    public class RuleConditionReference : ActivityCondition {
        private static readonly XNamespace WorkflowNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/workflow";

        public string ConditionName { get; set; }

        public override bool Evaluate(Activity activity) {
            Activity workflow = activity;
            while (workflow.Parent != null) {
                workflow = workflow.Parent;
            }
            using Stream stream = workflow.GetType().Assembly.GetManifestResourceStream(workflow.GetType().FullName + ".rules");
            XElement condition = XDocument.Load(stream).Descendants(WorkflowNamespace + "RuleExpressionCondition").First(element => (string)element.Attribute("Name") == this.ConditionName);
            return (bool)Evaluate(Part(condition, "Expression"), workflow);
        }

        private static XElement Part(XElement expression, string name) {
            return expression.Element(expression.Name + "." + name).Elements().First();
        }

        private static object Evaluate(XElement expression, Activity workflow) {
            switch (expression.Name.LocalName) {
                case "CodeBinaryOperatorExpression" when (string)expression.Attribute("Operator") == "ValueEquality":
                    return Equals(Evaluate(Part(expression, "Left"), workflow), Evaluate(Part(expression, "Right"), workflow));
                case "CodePropertyReferenceExpression":
                    object target = Evaluate(Part(expression, "TargetObject"), workflow);
                    return target.GetType().GetProperty((string)expression.Attribute("PropertyName")).GetValue(target);
                case "CodeThisReferenceExpression":
                    return workflow;
                case "CodePrimitiveExpression":
                    return Evaluate(Part(expression, "Value"), workflow);
                case "String":
                    return expression.Value;
                default:
                    throw new NotSupportedException(expression.Name.LocalName + " is not supported in a .rules file here.");
            }
        }
    }
}

namespace System.Workflow.Runtime {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Workflow.Activities;
    using System.Workflow.ComponentModel;

    public sealed class WorkflowInstance {
        private readonly WorkflowRuntime runtime;

        private readonly IEnumerator<HandleExternalEventActivity[]> run;

        private HandleExternalEventActivity[] waiting = [];

        internal WorkflowInstance(WorkflowRuntime runtime, Guid instanceId, Activity workflow) {
            this.runtime = runtime;
            this.InstanceId = instanceId;
            this.run = workflow.Run().GetEnumerator();
        }

        public Guid InstanceId { get; }

        public void Start() {
            this.Resume();
        }

        /// <summary>
        /// An event the instance is not waiting for, or arguments failing the serializable check,
        /// give InvalidOperationException here; WF3 reports both as EventDeliveryFailedException.
        /// </summary>
        internal void Deliver(Type interfaceType, string eventName, ExternalDataEventArgs e) {
            HandleExternalEventActivity handler = this.waiting.FirstOrDefault(activity => activity.InterfaceType == interfaceType && activity.EventName == eventName)
                ?? throw new InvalidOperationException($"Workflow instance {this.InstanceId} is not waiting for {eventName}.");
            try {
                CheckSerializable(e, new HashSet<object>(ReferenceEqualityComparer.Instance));
            }
            catch (SerializationException exception) {
                throw new InvalidOperationException($"Event {eventName} for workflow instance {this.InstanceId} cannot be delivered.", exception);
            }
            handler.Received = e;
            this.Resume();
        }

        private static void CheckSerializable(object value, HashSet<object> visited) {
            if (value == null || value is string || value.GetType().IsPrimitive || !visited.Add(value)) {
                return;
            }
            if (!value.GetType().IsSerializable) {
                throw new SerializationException($"Type '{value.GetType().FullName}' is not marked as serializable.");
            }
            if (value is ISerializable) {
                return;
            }
            foreach (object element in value as Array ?? Array.Empty<object>()) {
                CheckSerializable(element, visited);
            }
            for (Type type = value.GetType(); type != null; type = type.BaseType) {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(field => !field.IsNotSerialized)) {
                    CheckSerializable(field.GetValue(value), visited);
                }
            }
        }

        /// <summary>
        /// Runs the workflow on the calling thread until it next waits or ends, so Start and each
        /// event return only afterwards; WF3 runs instances asynchronously through its scheduler
        /// service.
        /// </summary>
        private void Resume() {
            try {
                if (this.run.MoveNext()) {
                    this.waiting = this.run.Current;
                    return;
                }
                this.runtime.Finish(this, false);
            }
            catch (WorkflowTerminatedException) {
                this.runtime.Finish(this, true);
            }
        }
    }

    public class WorkflowRuntime {
        private readonly Dictionary<Guid, WorkflowInstance> instances = new Dictionary<Guid, WorkflowInstance>();

        public event EventHandler WorkflowCompleted;

        public event EventHandler WorkflowTerminated;

        /// <summary>
        /// Any service other than ExternalDataExchangeService is dropped here; WF3 keeps every
        /// added service for GetService.
        /// </summary>
        public void AddService(object service) {
            if (service is ExternalDataExchangeService exchange) {
                exchange.Runtime = this;
            }
        }

        public WorkflowInstance CreateWorkflow(Type workflowType, Dictionary<string, object> namedArgumentValues, Guid instanceId) {
            Activity workflow = (Activity)Activator.CreateInstance(workflowType);
            foreach (KeyValuePair<string, object> argument in namedArgumentValues) {
                workflowType.GetProperty(argument.Key).SetValue(workflow, argument.Value);
            }
            WorkflowInstance instance = new WorkflowInstance(this, instanceId, workflow);
            this.instances.Add(instanceId, instance);
            return instance;
        }

        internal WorkflowInstance GetWorkflow(Guid instanceId) {
            return this.instances.TryGetValue(instanceId, out WorkflowInstance instance) ? instance
                : throw new InvalidOperationException($"Workflow instance {instanceId} is not running.");
        }

        /// <summary>
        /// Both events get EventArgs.Empty here; in WF3 they are
        /// EventHandler&lt;WorkflowCompletedEventArgs&gt; and
        /// EventHandler&lt;WorkflowTerminatedEventArgs&gt;, carrying the instance and its outputs
        /// or error.
        /// </summary>
        internal void Finish(WorkflowInstance instance, bool terminated) {
            this.instances.Remove(instance.InstanceId);
            (terminated ? this.WorkflowTerminated : this.WorkflowCompleted)?.Invoke(this, EventArgs.Empty);
        }
    }
}
