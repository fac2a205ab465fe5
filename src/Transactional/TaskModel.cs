/*
 * Holds the state of one task as a set of nullable, annotated properties: identity, session, type,
 * parameters, status, progress counters, timestamps, error text and messages. Each setter routes
 * through the inherited Set helper and passes its own property name. Each property also carries a
 * Metadata annotation naming its column, the same kind of annotation MetadataAttributeParser reads
 * elsewhere in this model. The type has no logic of its own, so rules such as progress bounds or
 * status transitions are not kept here.
 */
using System;
using System.Collections.Generic;

using Sap.Plc.Common.Contracts;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Messages;
using Sap.Plc.Utilities.Enums;

namespace Sap.Plc.DataModel.Transactional
{
	[Metadata("Task")]
	public class TaskModel : ObservableObject
	{
		private int taskId;

		private string sessionId;

		/// <summary>
		/// Nullable so that an unset type can be told apart from every TaskType value; the same
		/// holds for status, the progress counters and the timestamps below.
		/// </summary>
		private TaskType? type;

		private Dictionary<string, string> parameters;

		private StatusType? status;

		private int? progressStep;

		private int? progressTotal;

		private DateTime? started;

		private DateTime? lastUpdatedOn;

		private string errorCode;

		private string errorDetails;
		private List<IMessage> messages;

		[Metadata("TASK_ID")]
		public int TaskId
		{
			get
			{
				return taskId;
			}
			set
			{
				Set(ref taskId, value, nameof(TaskId));
			}
		}

		[Metadata("SESSION_ID")]
		public string SessionId
		{
			get
			{
				return sessionId;
			}
			set
			{
				Set(ref sessionId, value, nameof(SessionId));
			}
		}

		[Metadata("TASK_TYPE")]
		public TaskType? Type
		{
			get
			{
				return type;
			}
			set
			{
				Set(ref type, value, nameof(Type));
			}
		}

		[Metadata("PARAMETERS")]
		public Dictionary<string, string> Parameters
		{
			get
			{
				return parameters;
			}
			set
			{
				// Set runs only when the dictionary reference is replaced; adding or changing
				// entries in the existing dictionary goes through no setter.
				Set(ref parameters, value, nameof(Parameters));
			}
		}

		[Metadata("MESSAGES")]
		public List<IMessage> Messages
		{
			get
			{
				return messages;
			}
			set
			{
				// As with Parameters, adding to or removing from the existing list goes through no
				// setter.
				Set(ref messages, value, nameof(Messages));
			}
		}
		
		[Metadata("STATUS")]
		public StatusType? Status
		{
			get
			{
				return status;
			}
			set
			{
				Set(ref status, value, nameof(Status));
			}
		}

		/// <summary>
		/// Step and total are independent nullable values; nothing here keeps step within total, so
		/// step 7 with total 5 is accepted.
		/// </summary>
		[Metadata("PROGRESS_STEP")]
		public int? ProgressStep
		{
			get
			{
				return progressStep;
			}
			set
			{
				Set(ref progressStep, value, nameof(ProgressStep));
			}
		}
		
		[Metadata("PROGRESS_TOTAL")]
		public int? ProgressTotal
		{
			get
			{
				return progressTotal;
			}
			set
			{
				Set(ref progressTotal, value, nameof(ProgressTotal));
			}
		}

		[Metadata("STARTED")]
		public DateTime? Started
		{
			get
			{
				return started;
			}
			set
			{
				Set(ref started, value, nameof(Started));
			}
		}

		[Metadata("LAST_UPDATED_ON")]
		public DateTime? LastUpdatedOn
		{
			get
			{
				return lastUpdatedOn;
			}
			set
			{
				Set(ref lastUpdatedOn, value, nameof(LastUpdatedOn));
			}
		}

		[Metadata("ERROR_CODE")]
		public string ErrorCode
		{
			get
			{
				return errorCode;
			}
			set
			{
				Set(ref errorCode, value, nameof(ErrorCode));
			}
		}

		[Metadata("ERROR_DETAILS")]
		public string ErrorDetails
		{
			get
			{
				return errorDetails;
			}
			set
			{
				Set(ref errorDetails, value, nameof(ErrorDetails));
			}
		}
	}
}
