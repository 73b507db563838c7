namespace BriraRa.Project.Configuration
{
	using System;
	using System.Runtime.Serialization;
	using System.Text;

	/// <summary>
	/// Exception thrown when a block is invalid.
	/// </summary>
	[Serializable]
	public class InvalidConfigurationFileException : Exception
	{
		/// <summary>
		/// Error codes of the device configuration parsing.
		/// </summary>
		public enum ErrorCode
		{
			/// <summary>
			/// No error has occured.
			/// </summary>
			None = 0,

			/// <summary>
			/// File is too recent to be read by the application.
			/// </summary>
			FileToRecent = 1,

			/// <summary>
			/// Invalid block or file size.
			/// </summary>
			InvalidSize = 2,

			/// <summary>
			/// An inner exception has occured.
			/// </summary>
			InnerException = 3,

			/// <summary>
			/// A value does not match the expected value.
			/// </summary>
			UnknownValue = 4,

			/// <summary>
			/// The version of the file is unknown.
			/// </summary>
			UnknownVersion = 5,

			/// <summary>
			/// An offset is invalid.
			/// </summary>
			InvalidOffset = 6,

			/// <summary>
			/// An I/O setting is invalid.
			/// </summary>
			InvalidIOData = 7,

			/// <summary>
			/// An level setting is invalid.
			/// </summary>
			InvalidLevelState = 8,

			/// <summary>
			/// The block is unknown.
			/// </summary>
			UnknownBlock = 9,

			/// <summary>
			/// The device is not supported in this version.
			/// </summary>
			UnknownProduct = 10
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="InvalidConfigurationFileException"/> class.
		/// </summary>
		/// <param name="blockId">The block identifier the exception occurred.</param>
		/// <param name="errorCode">The error code.</param>
		/// <param name="value">The value that caused the error.</param>
		public InvalidConfigurationFileException(BLOCK_ID blockId, ErrorCode errorCode, object value = null)
		{
			this.BlockId = blockId;
			this.Code = errorCode;
			this.Value = value;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="InvalidConfigurationFileException" /> class.
		/// </summary>
		/// <param name="innerException">The inner exception.</param>
		public InvalidConfigurationFileException(Exception innerException)
			: base(null, innerException)
		{
			this.Code = ErrorCode.InnerException;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="InvalidConfigurationFileException" /> class with serialized data.
		/// </summary>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data.</param>
		/// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information.</param>
		protected InvalidConfigurationFileException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			this.BlockId = (BLOCK_ID?)info.GetValue("BlockId", typeof(object));
			this.Code = (ErrorCode)info.GetValue("Code", typeof(ErrorCode));
			this.Value = info.GetValue("Value", typeof(object));
		}

		/// <summary>
		/// Gets or sets the block identifier.
		/// </summary>
		/// <value>
		/// The block identifier.
		/// </value>
		public BLOCK_ID? BlockId { get; private set; }

		/// <summary>
		/// Gets or sets the error code.
		/// </summary>
		/// <value>The error code.</value>
		public ErrorCode Code { get; private set; }

		/// <summary>
		/// Gets a message that describes the current exception.
		/// </summary>
		/// <value>The message.</value>
		/// <returns>The error message that explains the reason for the exception, or an empty string("").</returns>
		public override string Message
		{
			get
			{
				StringBuilder builder = new StringBuilder(base.Message);
				builder.AppendLine();
				builder.AppendFormat("Error code: {0}", this.Code);
				builder.AppendLine();

				if (this.BlockId.HasValue)
				{
					builder.AppendFormat("Block: {0}", this.BlockId);
					builder.AppendLine();
				}

				if (this.Value != null)
				{
					builder.AppendFormat("Value: {0}", this.Value);
					builder.AppendLine();
				}

				return builder.ToString();
			}
		}

		/// <summary>
		/// Gets or sets the value that has caused the exception.
		/// </summary>
		/// <value>
		/// The value that has caused the exception.
		/// </value>
		public object Value { get; private set; }

		#region ISerializable Members

		/// <summary>
		/// When overridden in a derived class, sets the <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with information about the exception.
		/// </summary>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param>
		/// <exception cref="T:System.ArgumentNullException">
		/// The <paramref name="info"/> parameter is a null reference (Nothing in Visual Basic).
		/// </exception>
		/// <PermissionSet><IPermission class="System.Security.Permissions.SecurityPermission, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Flags="SerializationFormatter"/></PermissionSet>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("BlockId", this.BlockId);
			info.AddValue("Code", this.Code);
			info.AddValue("Value", this.Value);
		}

		#endregion ISerializable Members
	}
}
