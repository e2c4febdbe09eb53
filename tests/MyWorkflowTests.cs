/*
 * Drives MyWorkflow through the runtime with DocumentService events and checks the document's
 * history, assignee and edit flag, and how the run ended. xUnit builds a new instance of the class
 * for each test, so runtime, service and instance id are fresh every time. The constructor wires
 * the exchange service to the runtime before the service, and records "completed" or "terminated"
 * in end.
 */
namespace MIBERA.Tests {
    using MIBERA.Workflow.DocumentBase;
    using System;
    using System.Collections.Generic;
    using System.Workflow.Activities;
    using System.Workflow.Runtime;
    using Xunit;

    public class MyWorkflowTests {
        private readonly WorkflowRuntime runtime = new WorkflowRuntime();

        private readonly DocumentService documentService = new DocumentService();

        private readonly Guid instanceId = Guid.NewGuid();

        private string end;

        public MyWorkflowTests() {
            ExternalDataExchangeService exchangeService = new ExternalDataExchangeService();
            this.runtime.AddService(exchangeService);
            exchangeService.AddService(this.documentService);
            this.runtime.WorkflowCompleted += (sender, e) => this.end = "completed";
            this.runtime.WorkflowTerminated += (sender, e) => this.end = "terminated";
        }

        /// <summary>
        /// Only two fields are set, the salesman list value and the delete checkbox as the text
        /// True or False; the initiator is always ASMITH.
        /// </summary>
        private Document Start(string salesman, string delete) {
            Document document = new Document(new Dictionary<string, string> { ["ctrllistofsalesmanValue"] = salesman, ["chkDelete"] = delete });
            Dictionary<string, object> parameters = new Dictionary<string, object> { ["WFInstanceID"] = this.instanceId, ["Initiator"] = "ASMITH", ["Document"] = document };
            this.runtime.CreateWorkflow(typeof(MyWorkflow), parameters, this.instanceId).Start();
            return document;
        }

        [Fact]
        public void ApprovalsRunTheWholeRoute() {
            Document document = this.Start("BSALES", "False");
            // The first assignment, to the chosen salesman, is editable; the final check shows the
            // later ones are not.
            Assert.True(document.AllowEdit);
            // Three approvals move the document from BSALES to JROE to the finance position; the
            // last three assignments then run without waiting, and the workflow completes.
            for (int approval = 0; approval < 3; approval++) {
                this.documentService.ApproveDocument(this.instanceId, document);
            }
            Assert.Equal(new[] {
                "Assigned to BSALES", "Approve by BSALES", "Assigned to JROE", "Approve by JROE",
                "Assigned to 23-Finance User", "Approve by 23-Finance User", "Assigned to ASMITH", "Assigned to 42-erp team", "Assigned to JDOE"
            }, document.History);
            Assert.False(document.AllowEdit);
            Assert.Equal("completed", this.end);
        }

        [Fact]
        public void RejectReturnsToTheInitiatorAndLaterEventsAreRefused() {
            Document document = this.Start("BSALES", "False");
            this.documentService.RejectDocument(this.instanceId, document);
            // A reject goes straight back to the initiator and terminates the workflow.
            Assert.Equal(new[] { "Assigned to BSALES", "Reject by BSALES", "Assigned to ASMITH" }, document.History);
            Assert.Equal("terminated", this.end);
            // The ended instance has been removed from the runtime, so a later event throws and
            // adds no history.
            Assert.Throws<InvalidOperationException>(() => this.documentService.ApproveDocument(this.instanceId, document));
            Assert.Equal(3, document.History.Count);
        }

        [Theory]
        [InlineData("BSALES", "True")]
        [InlineData("JROE", "False")]
        public void Condition4OrCondition5SkipsJaneRoe(string salesman, string delete) {
            Document document = this.Start(salesman, delete);
            this.documentService.ApproveDocument(this.instanceId, document);
            Assert.Equal("23-Finance User", document.AssignedTo);
        }
    }
}
