/*
 * Supplies the activities a workflow is built from. Most of them reach the root workflow by
 * walking up Parent links, read its Document property by reflection, and assign that one shared
 * document to a user, a position or the initiator, logging an "Assigned to" entry.
 * ImportPageActivity copies form fields from the document into same-named workflow properties. The
 * two action activities wait for an approve or reject event, take the document from its arguments
 * and record who acted.
 */
namespace MIBERA.Workflow.Activities {
    using MIBERA.Workflow.DocumentBase;
    using System;
    using System.Collections.Generic;
    using System.Workflow.Activities;
    using System.Workflow.ComponentModel;

    public enum ParameterType {
        FormField
    }

    public class Parameter {
        public string Name { get; set; }

        public ParameterType Type { get; set; }

        public string Value { get; set; }
    }

    public abstract class WorkflowActivity : Activity {
        /// <summary>
        /// An activity with no parent is its own root.
        /// </summary>
        protected Activity Workflow {
            get {
                Activity workflow = this;
                while (workflow.Parent != null) {
                    workflow = workflow.Parent;
                }
                return workflow;
            }
        }

        protected IDocument WorkflowDocument => (IDocument)this.GetWorkflowValue("Document");

        /// <summary>
        /// The root's type must declare a public property with this name; otherwise GetProperty
        /// gives null and the call throws NullReferenceException.
        /// </summary>
        protected object GetWorkflowValue(string name) {
            return this.Workflow.GetType().GetProperty(name).GetValue(this.Workflow);
        }

        /// <summary>
        /// Sets assignee and edit flag on the shared document and logs it, e.g. JROE gives
        /// "Assigned to JROE" and a null assignee gives "Assigned to ". Returning Closed finishes
        /// the activity at once, so the workflow moves straight on.
        /// </summary>
        protected ActivityExecutionStatus Assign(string assignee, bool allowEdit) {
            IDocument document = this.WorkflowDocument;
            document.AssignedTo = assignee;
            document.AllowEdit = allowEdit;
            document.History.Add("Assigned to " + assignee);
            return ActivityExecutionStatus.Closed;
        }
    }

    public class ImportPageActivity : WorkflowActivity {
        public string ActionButton { get; set; }

        public string FilePath { get; set; }

        public List<Parameter> DynamicProperties { get; set; }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext) {
            IDocument document = this.WorkflowDocument;
            // Only FormField parameters are copied, each from the document field into the workflow
            // property of that name; a missing field copies null, a missing property throws, and a
            // null DynamicProperties list throws.
            foreach (Parameter parameter in this.DynamicProperties) {
                if (parameter.Type == ParameterType.FormField) {
                    this.Workflow.GetType().GetProperty(parameter.Name).SetValue(this.Workflow, document[parameter.Name]);
                }
            }
            return ActivityExecutionStatus.Closed;
        }
    }

    public class AutoAssignActivity : WorkflowActivity {
        /// <summary>
        /// Keeping EmployeeUserName as a dependency property lets it hold an ActivityBind set with
        /// SetBinding, which the getter resolves to the bound activity's value when read.
        /// </summary>
        public static DependencyProperty EmployeeUserNameProperty = DependencyProperty.Register("EmployeeUserName", typeof(string), typeof(AutoAssignActivity));

        public string EmployeeUserName {
            get {
                return (string)this.GetValue(AutoAssignActivity.EmployeeUserNameProperty);
            }
            set {
                this.SetValue(AutoAssignActivity.EmployeeUserNameProperty, value);
            }
        }

        public string ManagerUserName { get; set; }

        public bool AllowEditOnForm { get; set; }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext) {
            // AllowEditOnForm is the only assignment that can leave the document editable; the
            // other assigning activities all pass false.
            return this.Assign(this.EmployeeUserName, this.AllowEditOnForm);
        }
    }

    public class EmployeeActivity : WorkflowActivity {
        public string EmployeeName { get; set; }

        public string UserName { get; set; }

        public string UserEmail { get; set; }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext) {
            // UserName, not EmployeeName, is what the document is assigned to.
            return this.Assign(this.UserName, false);
        }
    }

    public class PositionActivity : WorkflowActivity {
        public string Position { get; set; }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext) {
            // The position text itself becomes the assignee, e.g. "23-Finance User".
            return this.Assign(this.Position, false);
        }
    }

    public class InitiatorActivity : WorkflowActivity {
        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext) {
            // The Initiator value given when the workflow was created becomes the assignee.
            return this.Assign((string)this.GetWorkflowValue("Initiator"), false);
        }
    }

    public abstract class DocumentActionActivity : HandleExternalEventActivity {
        public string ActionTitle { get; set; }

        public IDocument Document { get; set; }

        /// <summary>
        /// Runs when the awaited event arrives, before Execute. The cast expects DocumentEventArgs.
        /// The entry names whoever is assigned at that moment, e.g. ActionTitle Approve with BSALES
        /// assigned gives "Approve by BSALES".
        /// </summary>
        protected override void OnInvoked(EventArgs e) {
            this.Document = ((DocumentEventArgs)e).Document;
            this.Document.History.Add(this.ActionTitle + " by " + this.Document.AssignedTo);
        }
    }

    /// <summary>
    /// Approve and reject differ only by type; all behaviour comes from DocumentActionActivity.
    /// </summary>
    public class ApproveDocumentActivity : DocumentActionActivity {
    }

    public class RejectDocumentActivity : DocumentActionActivity {
    }
}
