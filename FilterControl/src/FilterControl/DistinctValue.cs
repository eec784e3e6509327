namespace FilterControl
{
    /// Represents one distinct value for a set of items.
    public class DistinctValue
    {
        /// Gets the Value.
        /// <remarks>The value of the item.</remarks>
        public string Value { get; private set; }

		/// Gets the Display.
		/// <remarks>A suitable string to display for the Value.</remarks>
		public string Display { get; private set; }

		/// <summary>
		/// Initialises a new instance of the DistinctValue class.
		/// </summary>
		/// <param name="value">The value for the item.</param>
		/// <param name="display">The Display for the value.</param>
		public DistinctValue(string value, string display)
        {
            // Set the properties
            Value = value;
            // Both strings are stored as given, with no null check and no link between them, so
            // Display may differ from Value; private setters keep the pair fixed after
            // construction.
            Display = display;
        }

	}
}
