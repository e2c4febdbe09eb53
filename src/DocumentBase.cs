/*
 * Defines the document that a workflow passes between assignees and the event path into it.
 * Document holds form fields by name plus the current assignee, an edit flag and a history list
 * that activities append to. DocumentService raises approve and reject events carrying an instance
 * id and the document. The ExternalDataExchange attribute on IDocumentService is what lets the
 * exchange service find these events and route them to the workflow instance with the matching id.
 */
namespace MIBERA.Workflow.DocumentBase {
    using System;
    using System.Collections.Generic;
    using System.Workflow.Activities;

    public enum Category {
        Approvel
    }

    public class SquentialWF : SequentialWorkflowActivity {
        public Category Category { get; set; }
    }

    public interface IDocument {
        string this[string fieldName] { get; }

        string AssignedTo { get; set; }

        bool AllowEdit { get; set; }

        IList<string> History { get; }
    }

    /// <summary>
    /// Delivery checks that event arguments and everything they reach are serializable, so Document
    /// must be marked too.
    /// </summary>
    [Serializable]
    public class Document : IDocument {
        /// <summary>
        /// The caller's dictionary is kept, not copied, so its later changes show through the
        /// indexer.
        /// </summary>
        private readonly IDictionary<string, string> fields;

        public Document(IDictionary<string, string> fields) {
            this.fields = fields;
        }

        /// <summary>
        /// A missing field gives null rather than throwing.
        /// </summary>
        public string this[string fieldName] => this.fields.TryGetValue(fieldName, out string value) ? value : null;

        public string AssignedTo { get; set; }

        public bool AllowEdit { get; set; }

        public IList<string> History { get; } = new List<string>();
    }

    [Serializable]
    public class DocumentEventArgs : ExternalDataEventArgs {
        public DocumentEventArgs(Guid instanceId, IDocument document) : base(instanceId) {
            this.Document = document;
        }

        public IDocument Document { get; }
    }

    [ExternalDataExchange]
    public interface IDocumentService {
        event EventHandler<DocumentEventArgs> RaiseApproveDocumentWorkflowEvent;

        event EventHandler<DocumentEventArgs> RaiseRejectDocumentWorkflowEvent;
    }

    public class DocumentService : IDocumentService {
        public event EventHandler<DocumentEventArgs> RaiseApproveDocumentWorkflowEvent;

        public event EventHandler<DocumentEventArgs> RaiseRejectDocumentWorkflowEvent;

        public void ApproveDocument(Guid instanceId, IDocument document) {
            // With no subscriber nothing happens; once wired, this throws
            // InvalidOperationException when the instance is not waiting for approval or has
            // finished.
            this.RaiseApproveDocumentWorkflowEvent?.Invoke(this, new DocumentEventArgs(instanceId, document));
        }

        public void RejectDocument(Guid instanceId, IDocument document) {
            this.RaiseRejectDocumentWorkflowEvent?.Invoke(this, new DocumentEventArgs(instanceId, document));
        }
    }
}
