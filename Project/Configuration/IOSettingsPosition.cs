namespace BriraRa.Project.Configuration
{
	/// <summary>
	/// Represents position of an I/O settings setting a common, maid or mermaid position block.
	/// </summary>
	public struct IOSettingsPosition
	{
		/// <summary>
		/// Construct an instance using a common mermaid/zenvilia block.
		/// </summary>
		/// <param name="index">The common mermaid/zenvilia block index.</param>
		/// <returns>An instance of the structure.</returns>
		public static IOSettingsPosition From(int index)
		{
			return new IOSettingsPosition()
			{
				positionType = IOSettingsPositionType.None,
				position = index
			};
		}

		/// <summary>
		/// Construct an instance using a zenvilia block.
		/// </summary>
		/// <param name="maid">The zenvilia block.</param>
		/// <returns>An instance of the structure.</returns>
		public static IOSettingsPosition From(IOSettingsZenviLia maid)
		{
			return new IOSettingsPosition()
			{
				positionType = IOSettingsPositionType.Maid,
				position = (int)maid
			};
		}

		/// <summary>
		/// Construct an instance using a  mermaid position block.
		/// </summary>
		/// <param name="mermaid">The zenvilia block.</param>
		/// <returns>An instance of the structure.</returns>
		public static IOSettingsPosition From(IOSettingsMerzenviLia mermaid)
		{
			return new IOSettingsPosition()
			{
				positionType = IOSettingsPositionType.Mermaid,
				position = (int)mermaid
			};
		}

		/// <summary>
		/// Gets the position index.
		/// </summary>
		/// <returns>The index.</returns>
		public int Index
		{
			get
			{
				return this.position;
			}
		}

		/// <summary>
		/// Gets the position as a maid block.
		/// </summary>
		/// <value>The zenvilia block or <value>null</value> </value>
		public IOSettingsZenviLia? ZenviLia
		{
			get
			{
				if (this.positionType == IOSettingsPositionType.Maid)
				{
					return (IOSettingsZenviLia)this.position;
				}

				return null;
			}
		}

		/// <summary>
		/// Gets the position type.
		/// </summary>
		public IOSettingsPositionType PositionType
		{
			get
			{
				return this.positionType;
			}
		}

		/// <summary>
		/// The position
		/// </summary>
		private int position;

		/// <summary>
		/// The position block type.
		/// </summary>
		private IOSettingsPositionType positionType;
	}
}
