/*
 * Runs one document-approval workflow from the command line. Arguments of the form name=value
 * become the document's fields, except Initiator, which is taken out and passed as a workflow
 * parameter instead. Each input line of approve or reject is then raised as an event for that
 * single instance, and after every step any history entries not yet shown are printed.
 */
namespace MIBERA.Example {
    using MIBERA.Workflow.DocumentBase;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Workflow.Activities;
    using System.Workflow.Runtime;

    public static class Program {
        public static void Main(string[] arguments) {
            // Split with a limit of 2 keeps any further '=' in the value, so Note=a=b gives Note →
            // a=b; an argument without '=' leaves a one-element array and pair[1] throws, and a
            // repeated name makes ToDictionary throw.
            Dictionary<string, string> fields = arguments.Select(argument => argument.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]);
            // Without an Initiator argument, initiator is null and that null is still handed to
            // the workflow.
            fields.Remove("Initiator", out string initiator);
            Document document = new Document(fields);
            // printed counts the entries already written, so PrintHistory called from the loop and
            // from the runtime events never repeats a line.
            int printed = 0;
            void PrintHistory() {
                for (; printed < document.History.Count; printed++) {
                    Console.WriteLine(document.History[printed]);
                }
            }
            WorkflowRuntime runtime = new WorkflowRuntime();
            ExternalDataExchangeService exchangeService = new ExternalDataExchangeService();
            runtime.AddService(exchangeService);
            DocumentService documentService = new DocumentService();
            exchangeService.AddService(documentService);
            runtime.WorkflowCompleted += (sender, e) => { PrintHistory(); Console.WriteLine("Workflow completed."); };
            runtime.WorkflowTerminated += (sender, e) => { PrintHistory(); Console.WriteLine("Workflow terminated."); };
            Guid instanceId = Guid.NewGuid();
            // CreateWorkflow sets each entry on the workflow property of the same name, so these
            // keys must match MyWorkflow's public properties.
            Dictionary<string, object> parameters = new Dictionary<string, object> { ["WFInstanceID"] = instanceId, ["Initiator"] = initiator, ["Document"] = document };
            runtime.CreateWorkflow(typeof(MyWorkflow), parameters, instanceId).Start();
            PrintHistory();
            string line;
            while ((line = Console.ReadLine()) != null) {
                try {
                    // Any other line is ignored, but history is still flushed below.
                    if (line == "approve") {
                        documentService.ApproveDocument(instanceId, document);
                    }
                    else if (line == "reject") {
                        documentService.RejectDocument(instanceId, document);
                    }
                }
                catch (InvalidOperationException exception) {
                    // Delivery throws this when the instance is not waiting for that event or has
                    // already finished; the message is shown and reading continues.
                    Console.WriteLine(exception.Message);
                }
                PrintHistory();
            }
        }
    }
}
