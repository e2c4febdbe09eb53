/*
 * Runs an approval workflow that starts from a customer profile form page and assigns the document
 * to the employee picked on that form. It then passes through a fixed sequence of approval steps.
 * Each approval step is a listen activity that waits for either the approve or the reject event
 * from the document service, and every reject path ends the instance with a terminate activity.
 * Two rule conditions decide whether the middle approval round runs. Form values reach the
 * workflow through dependency properties whose names match the page's field parameters.
 */
namespace MIBERA {
    using MIBERA.Workflow.Activities;
    using System.Workflow.ComponentModel;
    using System.Workflow.ComponentModel.Compiler;
    using MIBERA.Workflow.DocumentBase;
    using System.Workflow.Activities;
    using System.Workflow.Activities.Rules;
    using System;
    
    
    /// <summary>
    /// The attribute ties this class to its workflow markup file and a checksum of that file.
    /// </summary>
    [WorkflowMarkupSourceAttribute("C:\\inetpub\\wwwroot\\Workflow\\Runtime\\CurrentWorkflows\\CinetpubwwwrootWorkflowWebUserFormsCustomerNewProfile.aspx.btnSubmit.xoml", "BE5EF0B292174FC05D8C49B1E69A47B2")]
    public class MyWorkflow : SquentialWF {
        /// <summary>
        /// Each field is one node of the activity tree. InitializeComponent creates all of them and
        /// nests each one into its parent.
        /// </summary>
        private TerminateActivity terminateActivity3;
        
        private RejectDocumentActivity rejectDocumentActivity3;
        
        private ApproveDocumentActivity approveDocumentActivity3;
        
        private EventDrivenActivity eventDrivenActivity6;
        
        private EventDrivenActivity eventDrivenActivity5;
        
        /// <summary>
        /// The inner approval round is reached only when both Condition4 and Condition5 are false.
        /// The first of its two branches to receive an event runs, and the other branch is
        /// cancelled.
        /// </summary>
        private ListenActivity listenActivity3;
        
        private EmployeeActivity employeeActivity3;
        
        private IfElseBranchActivity ifElseBranchActivity4;
        
        private IfElseBranchActivity ifElseBranchActivity3;
        
        private TerminateActivity terminateActivity5;
        
        private InitiatorActivity initiatorActivity4;
        
        private RejectDocumentActivity rejectDocumentActivity5;
        
        private ApproveDocumentActivity approveDocumentActivity5;
        
        /// <summary>
        /// ifElseBranchActivity3 holds Condition5 and has no children, so when Condition5 is true
        /// nothing runs. Otherwise the branch without a condition runs employeeActivity3 and then
        /// listenActivity3.
        /// </summary>
        private IfElseActivity ifElseActivity2;
        
        private TerminateActivity terminateActivity1;
        
        private InitiatorActivity initiatorActivity1;
        
        private RejectDocumentActivity rejectDocumentActivity1;
        
        private ApproveDocumentActivity approveDocumentActivity1;
        
        private EventDrivenActivity eventDrivenActivity10;
        
        private EventDrivenActivity eventDrivenActivity9;
        
        private IfElseBranchActivity ifElseBranchActivity2;
        
        private IfElseBranchActivity ifElseBranchActivity1;
        
        private EventDrivenActivity eventDrivenActivity2;
        
        private EventDrivenActivity eventDrivenActivity1;
        
        private EmployeeActivity employeeActivity2;
        
        private PositionActivity positionActivity2;
        
        private InitiatorActivity initiatorActivity5;
        
        private ListenActivity listenActivity5;
        
        private PositionActivity positionActivity1;
        
        /// <summary>
        /// Branches are tested in order. ifElseBranchActivity1 holds Condition4 and has no
        /// children, so a true Condition4 goes straight on to positionActivity1, and only a false
        /// one enters ifElseActivity2.
        /// </summary>
        private IfElseActivity ifElseActivity1;
        
        /// <summary>
        /// Approve lets the sequence continue. Reject runs the reject activity, then
        /// initiatorActivity1, then terminates the instance, so no later step runs.
        /// </summary>
        private ListenActivity listenActivity1;
        
        /// <summary>
        /// An activity binding reads the employee user name from ctrllistofsalesmanValue at run
        /// time, so the value chosen on the form decides the assignee.
        /// </summary>
        private AutoAssignActivity autoAssignActivity1;
        
        /// <summary>
        /// Names btnSubmit as the page's action button. Its six FormField parameters have empty
        /// values.
        /// </summary>
        private ImportPageActivity importPageActivity1;
        
        /// <summary>
        /// Registered on MyWorkflow, so each instance keeps its own values through GetValue and
        /// SetValue.
        /// </summary>
        public static DependencyProperty WFInstanceIDProperty = DependencyProperty.Register("WFInstanceID", typeof(System.Guid), typeof(MyWorkflow));
        
        public static DependencyProperty InitiatorProperty = DependencyProperty.Register("Initiator", typeof(string), typeof(MyWorkflow));
        
        public static DependencyProperty DocumentProperty = DependencyProperty.Register("Document", typeof(IDocument), typeof(MyWorkflow));
        
        public static DependencyProperty ctrllistofsalesmanValueProperty = DependencyProperty.Register("ctrllistofsalesmanValue", typeof(string), typeof(MyWorkflow));
        
        public static DependencyProperty ctrllistofsalesmanTextProperty = DependencyProperty.Register("ctrllistofsalesmanText", typeof(string), typeof(MyWorkflow));
        
        public static DependencyProperty chkDeleteProperty = DependencyProperty.Register("chkDelete", typeof(string), typeof(MyWorkflow));
        
        public static DependencyProperty wfTextBoxOnly16310Property = DependencyProperty.Register("wfTextBoxOnly16310", typeof(string), typeof(MyWorkflow));
        
        public static DependencyProperty wfTextBoxOnly16298Property = DependencyProperty.Register("wfTextBoxOnly16298", typeof(string), typeof(MyWorkflow));
        
        public static DependencyProperty wfTextBoxOnly13089Property = DependencyProperty.Register("wfTextBoxOnly13089", typeof(string), typeof(MyWorkflow));
        
        public System.Guid WFInstanceID {
            get {
                return ((System.Guid)(base.GetValue(MyWorkflow.WFInstanceIDProperty)));
            }
            set {
                base.SetValue(MyWorkflow.WFInstanceIDProperty, value);
            }
        }
        
        public string Initiator {
            get {
                return ((string)(base.GetValue(MyWorkflow.InitiatorProperty)));
            }
            set {
                base.SetValue(MyWorkflow.InitiatorProperty, value);
            }
        }
        
        public IDocument Document {
            get {
                return ((IDocument)(base.GetValue(MyWorkflow.DocumentProperty)));
            }
            set {
                base.SetValue(MyWorkflow.DocumentProperty, value);
            }
        }
        
        public string ctrllistofsalesmanValue {
            get {
                return ((string)(base.GetValue(MyWorkflow.ctrllistofsalesmanValueProperty)));
            }
            set {
                base.SetValue(MyWorkflow.ctrllistofsalesmanValueProperty, value);
            }
        }
        
        public string ctrllistofsalesmanText {
            get {
                return ((string)(base.GetValue(MyWorkflow.ctrllistofsalesmanTextProperty)));
            }
            set {
                base.SetValue(MyWorkflow.ctrllistofsalesmanTextProperty, value);
            }
        }
        
        public string chkDelete {
            get {
                return ((string)(base.GetValue(MyWorkflow.chkDeleteProperty)));
            }
            set {
                base.SetValue(MyWorkflow.chkDeleteProperty, value);
            }
        }
        
        public string wfTextBoxOnly16310 {
            get {
                return ((string)(base.GetValue(MyWorkflow.wfTextBoxOnly16310Property)));
            }
            set {
                base.SetValue(MyWorkflow.wfTextBoxOnly16310Property, value);
            }
        }
        
        public string wfTextBoxOnly16298 {
            get {
                return ((string)(base.GetValue(MyWorkflow.wfTextBoxOnly16298Property)));
            }
            set {
                base.SetValue(MyWorkflow.wfTextBoxOnly16298Property, value);
            }
        }
        
        public string wfTextBoxOnly13089 {
            get {
                return ((string)(base.GetValue(MyWorkflow.wfTextBoxOnly13089Property)));
            }
            set {
                base.SetValue(MyWorkflow.wfTextBoxOnly13089Property, value);
            }
        }
        
        public MyWorkflow() {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Turns on CanModifyActivities so children can be added, then creates the activities and
        /// nests them from the innermost outward. The nine top-level steps are appended in run
        /// order, and CanModifyActivities is turned off last to lock the tree. Every approve and
        /// reject activity leaves Document null and waits on events of IDocumentService.
        /// </summary>
        private void InitializeComponent() {
            this.CanModifyActivities = true;
            System.Workflow.Activities.Rules.RuleConditionReference ruleconditionreference1 = new System.Workflow.Activities.Rules.RuleConditionReference();
            RuleConditionReference ruleconditionreference2 = new RuleConditionReference();
            System.Workflow.ComponentModel.ActivityBind activitybind1 = new System.Workflow.ComponentModel.ActivityBind();
            MIBERA.Workflow.Activities.Parameter parameter1 = new MIBERA.Workflow.Activities.Parameter();
            Parameter parameter2 = new Parameter();
            Parameter parameter3 = new Parameter();
            Parameter parameter4 = new Parameter();
            Parameter parameter5 = new Parameter();
            Parameter parameter6 = new Parameter();
            System.Collections.Generic.List<MIBERA.Workflow.Activities.Parameter> parameterlist1 = new System.Collections.Generic.List<MIBERA.Workflow.Activities.Parameter>();
            this.terminateActivity3 = new System.Workflow.ComponentModel.TerminateActivity();
            this.rejectDocumentActivity3 = new MIBERA.Workflow.Activities.RejectDocumentActivity();
            this.approveDocumentActivity3 = new MIBERA.Workflow.Activities.ApproveDocumentActivity();
            this.eventDrivenActivity6 = new System.Workflow.Activities.EventDrivenActivity();
            this.eventDrivenActivity5 = new System.Workflow.Activities.EventDrivenActivity();
            this.listenActivity3 = new System.Workflow.Activities.ListenActivity();
            this.employeeActivity3 = new MIBERA.Workflow.Activities.EmployeeActivity();
            this.ifElseBranchActivity4 = new System.Workflow.Activities.IfElseBranchActivity();
            this.ifElseBranchActivity3 = new System.Workflow.Activities.IfElseBranchActivity();
            this.terminateActivity5 = new System.Workflow.ComponentModel.TerminateActivity();
            this.initiatorActivity4 = new MIBERA.Workflow.Activities.InitiatorActivity();
            this.rejectDocumentActivity5 = new MIBERA.Workflow.Activities.RejectDocumentActivity();
            this.approveDocumentActivity5 = new MIBERA.Workflow.Activities.ApproveDocumentActivity();
            this.ifElseActivity2 = new System.Workflow.Activities.IfElseActivity();
            this.terminateActivity1 = new System.Workflow.ComponentModel.TerminateActivity();
            this.initiatorActivity1 = new MIBERA.Workflow.Activities.InitiatorActivity();
            this.rejectDocumentActivity1 = new MIBERA.Workflow.Activities.RejectDocumentActivity();
            this.approveDocumentActivity1 = new MIBERA.Workflow.Activities.ApproveDocumentActivity();
            this.eventDrivenActivity10 = new System.Workflow.Activities.EventDrivenActivity();
            this.eventDrivenActivity9 = new System.Workflow.Activities.EventDrivenActivity();
            this.ifElseBranchActivity2 = new System.Workflow.Activities.IfElseBranchActivity();
            this.ifElseBranchActivity1 = new System.Workflow.Activities.IfElseBranchActivity();
            this.eventDrivenActivity2 = new System.Workflow.Activities.EventDrivenActivity();
            this.eventDrivenActivity1 = new System.Workflow.Activities.EventDrivenActivity();
            this.employeeActivity2 = new MIBERA.Workflow.Activities.EmployeeActivity();
            this.positionActivity2 = new MIBERA.Workflow.Activities.PositionActivity();
            this.initiatorActivity5 = new MIBERA.Workflow.Activities.InitiatorActivity();
            this.listenActivity5 = new System.Workflow.Activities.ListenActivity();
            this.positionActivity1 = new MIBERA.Workflow.Activities.PositionActivity();
            this.ifElseActivity1 = new System.Workflow.Activities.IfElseActivity();
            this.listenActivity1 = new System.Workflow.Activities.ListenActivity();
            this.autoAssignActivity1 = new MIBERA.Workflow.Activities.AutoAssignActivity();
            this.importPageActivity1 = new MIBERA.Workflow.Activities.ImportPageActivity();
            // 
            // terminateActivity3
            // 
            this.terminateActivity3.Name = "terminateActivity3";
            // 
            // rejectDocumentActivity3
            // 
            this.rejectDocumentActivity3.ActionTitle = "Reject";
            this.rejectDocumentActivity3.Document = null;
            this.rejectDocumentActivity3.EventName = "RaiseRejectDocumentWorkflowEvent";
            this.rejectDocumentActivity3.InterfaceType = typeof(MIBERA.Workflow.DocumentBase.IDocumentService);
            this.rejectDocumentActivity3.Name = "rejectDocumentActivity3";
            // 
            // approveDocumentActivity3
            // 
            this.approveDocumentActivity3.ActionTitle = "Approve";
            this.approveDocumentActivity3.Document = null;
            this.approveDocumentActivity3.EventName = "RaiseApproveDocumentWorkflowEvent";
            this.approveDocumentActivity3.InterfaceType = typeof(MIBERA.Workflow.DocumentBase.IDocumentService);
            this.approveDocumentActivity3.Name = "approveDocumentActivity3";
            // 
            // eventDrivenActivity6
            // 
            this.eventDrivenActivity6.Activities.Add(this.rejectDocumentActivity3);
            this.eventDrivenActivity6.Activities.Add(this.terminateActivity3);
            this.eventDrivenActivity6.Name = "eventDrivenActivity6";
            // 
            // eventDrivenActivity5
            // 
            this.eventDrivenActivity5.Activities.Add(this.approveDocumentActivity3);
            this.eventDrivenActivity5.Name = "eventDrivenActivity5";
            // 
            // listenActivity3
            // 
            this.listenActivity3.Activities.Add(this.eventDrivenActivity5);
            this.listenActivity3.Activities.Add(this.eventDrivenActivity6);
            this.listenActivity3.Name = "listenActivity3";
            // 
            // employeeActivity3
            // 
            this.employeeActivity3.EmployeeName = "JANE ROE";
            this.employeeActivity3.Name = "employeeActivity3";
            this.employeeActivity3.UserEmail = "j.roe@company.example";
            this.employeeActivity3.UserName = "JROE";
            // 
            // ifElseBranchActivity4
            // 
            this.ifElseBranchActivity4.Activities.Add(this.employeeActivity3);
            this.ifElseBranchActivity4.Activities.Add(this.listenActivity3);
            this.ifElseBranchActivity4.Name = "ifElseBranchActivity4";
            // 
            // ifElseBranchActivity3
            // 
            ruleconditionreference1.ConditionName = "Condition5";
            this.ifElseBranchActivity3.Condition = ruleconditionreference1;
            this.ifElseBranchActivity3.Name = "ifElseBranchActivity3";
            // 
            // terminateActivity5
            // 
            this.terminateActivity5.Name = "terminateActivity5";
            // 
            // initiatorActivity4
            // 
            this.initiatorActivity4.Name = "initiatorActivity4";
            // 
            // rejectDocumentActivity5
            // 
            this.rejectDocumentActivity5.ActionTitle = "Reject";
            this.rejectDocumentActivity5.Document = null;
            this.rejectDocumentActivity5.EventName = "RaiseRejectDocumentWorkflowEvent";
            this.rejectDocumentActivity5.InterfaceType = typeof(MIBERA.Workflow.DocumentBase.IDocumentService);
            this.rejectDocumentActivity5.Name = "rejectDocumentActivity5";
            // 
            // approveDocumentActivity5
            // 
            this.approveDocumentActivity5.ActionTitle = "Approve";
            this.approveDocumentActivity5.Document = null;
            this.approveDocumentActivity5.EventName = "RaiseApproveDocumentWorkflowEvent";
            this.approveDocumentActivity5.InterfaceType = typeof(MIBERA.Workflow.DocumentBase.IDocumentService);
            this.approveDocumentActivity5.Name = "approveDocumentActivity5";
            // 
            // ifElseActivity2
            // 
            this.ifElseActivity2.Activities.Add(this.ifElseBranchActivity3);
            this.ifElseActivity2.Activities.Add(this.ifElseBranchActivity4);
            this.ifElseActivity2.Name = "ifElseActivity2";
            // 
            // terminateActivity1
            // 
            this.terminateActivity1.Name = "terminateActivity1";
            // 
            // initiatorActivity1
            // 
            this.initiatorActivity1.Name = "initiatorActivity1";
            // 
            // rejectDocumentActivity1
            // 
            this.rejectDocumentActivity1.ActionTitle = "Reject";
            this.rejectDocumentActivity1.Document = null;
            this.rejectDocumentActivity1.EventName = "RaiseRejectDocumentWorkflowEvent";
            this.rejectDocumentActivity1.InterfaceType = typeof(MIBERA.Workflow.DocumentBase.IDocumentService);
            this.rejectDocumentActivity1.Name = "rejectDocumentActivity1";
            // 
            // approveDocumentActivity1
            // 
            this.approveDocumentActivity1.ActionTitle = "Approve";
            this.approveDocumentActivity1.Document = null;
            this.approveDocumentActivity1.EventName = "RaiseApproveDocumentWorkflowEvent";
            this.approveDocumentActivity1.InterfaceType = typeof(MIBERA.Workflow.DocumentBase.IDocumentService);
            this.approveDocumentActivity1.Name = "approveDocumentActivity1";
            // 
            // eventDrivenActivity10
            // 
            this.eventDrivenActivity10.Activities.Add(this.rejectDocumentActivity5);
            this.eventDrivenActivity10.Activities.Add(this.initiatorActivity4);
            this.eventDrivenActivity10.Activities.Add(this.terminateActivity5);
            this.eventDrivenActivity10.Name = "eventDrivenActivity10";
            // 
            // eventDrivenActivity9
            // 
            this.eventDrivenActivity9.Activities.Add(this.approveDocumentActivity5);
            this.eventDrivenActivity9.Name = "eventDrivenActivity9";
            // 
            // ifElseBranchActivity2
            // 
            this.ifElseBranchActivity2.Activities.Add(this.ifElseActivity2);
            this.ifElseBranchActivity2.Name = "ifElseBranchActivity2";
            // 
            // ifElseBranchActivity1
            // 
            ruleconditionreference2.ConditionName = "Condition4";
            this.ifElseBranchActivity1.Condition = ruleconditionreference2;
            this.ifElseBranchActivity1.Name = "ifElseBranchActivity1";
            // 
            // eventDrivenActivity2
            // 
            this.eventDrivenActivity2.Activities.Add(this.rejectDocumentActivity1);
            this.eventDrivenActivity2.Activities.Add(this.initiatorActivity1);
            this.eventDrivenActivity2.Activities.Add(this.terminateActivity1);
            this.eventDrivenActivity2.Name = "eventDrivenActivity2";
            // 
            // eventDrivenActivity1
            // 
            this.eventDrivenActivity1.Activities.Add(this.approveDocumentActivity1);
            this.eventDrivenActivity1.Name = "eventDrivenActivity1";
            // 
            // employeeActivity2
            // 
            this.employeeActivity2.EmployeeName = "John Doe";
            this.employeeActivity2.Name = "employeeActivity2";
            this.employeeActivity2.UserEmail = "j.doe@company.example";
            this.employeeActivity2.UserName = "JDOE";
            // 
            // positionActivity2
            // 
            this.positionActivity2.Name = "positionActivity2";
            this.positionActivity2.Position = "42-erp team";
            // 
            // initiatorActivity5
            // 
            this.initiatorActivity5.Name = "initiatorActivity5";
            // 
            // listenActivity5
            // 
            this.listenActivity5.Activities.Add(this.eventDrivenActivity9);
            this.listenActivity5.Activities.Add(this.eventDrivenActivity10);
            this.listenActivity5.Name = "listenActivity5";
            // 
            // positionActivity1
            // 
            this.positionActivity1.Name = "positionActivity1";
            this.positionActivity1.Position = "23-Finance User";
            // 
            // ifElseActivity1
            // 
            this.ifElseActivity1.Activities.Add(this.ifElseBranchActivity1);
            this.ifElseActivity1.Activities.Add(this.ifElseBranchActivity2);
            this.ifElseActivity1.Name = "ifElseActivity1";
            // 
            // listenActivity1
            // 
            this.listenActivity1.Activities.Add(this.eventDrivenActivity1);
            this.listenActivity1.Activities.Add(this.eventDrivenActivity2);
            this.listenActivity1.Name = "listenActivity1";
            // 
            // autoAssignActivity1
            // 
            activitybind1.Name = "MyWorkflow";
            activitybind1.Path = "ctrllistofsalesmanValue";
            this.autoAssignActivity1.AllowEditOnForm = true;
            this.autoAssignActivity1.ManagerUserName = null;
            this.autoAssignActivity1.Name = "autoAssignActivity1";
            this.autoAssignActivity1.SetBinding(MIBERA.Workflow.Activities.AutoAssignActivity.EmployeeUserNameProperty, activitybind1);
            // 
            // importPageActivity1
            // 
            this.importPageActivity1.ActionButton = "btnSubmit";
            parameter1.Name = "wfTextBoxOnly13089";
            parameter1.Type = MIBERA.Workflow.Activities.ParameterType.FormField;
            parameter1.Value = "";
            parameter2.Name = "wfTextBoxOnly16298";
            parameter2.Type = MIBERA.Workflow.Activities.ParameterType.FormField;
            parameter2.Value = "";
            parameter3.Name = "wfTextBoxOnly16310";
            parameter3.Type = MIBERA.Workflow.Activities.ParameterType.FormField;
            parameter3.Value = "";
            parameter4.Name = "chkDelete";
            parameter4.Type = MIBERA.Workflow.Activities.ParameterType.FormField;
            parameter4.Value = "";
            parameter5.Name = "ctrllistofsalesmanText";
            parameter5.Type = MIBERA.Workflow.Activities.ParameterType.FormField;
            parameter5.Value = "";
            parameter6.Name = "ctrllistofsalesmanValue";
            parameter6.Type = MIBERA.Workflow.Activities.ParameterType.FormField;
            parameter6.Value = "";
            parameterlist1.Add(parameter1);
            parameterlist1.Add(parameter2);
            parameterlist1.Add(parameter3);
            parameterlist1.Add(parameter4);
            parameterlist1.Add(parameter5);
            parameterlist1.Add(parameter6);
            this.importPageActivity1.DynamicProperties = parameterlist1;
            this.importPageActivity1.FilePath = "C:\\inetpub\\wwwroot\\Workflow\\Web\\UserForms\\CustomerNewProfile.aspx";
            this.importPageActivity1.Name = "importPageActivity1";
            // 
            // MyWorkflow
            // 
            this.Activities.Add(this.importPageActivity1);
            this.Activities.Add(this.autoAssignActivity1);
            this.Activities.Add(this.listenActivity1);
            this.Activities.Add(this.ifElseActivity1);
            this.Activities.Add(this.positionActivity1);
            this.Activities.Add(this.listenActivity5);
            this.Activities.Add(this.initiatorActivity5);
            this.Activities.Add(this.positionActivity2);
            this.Activities.Add(this.employeeActivity2);
            this.Category = MIBERA.Workflow.DocumentBase.Category.Approvel;
            this.Name = "MyWorkflow";
            this.CanModifyActivities = false;
        }
    }
}
