/*
 * Holds one CNC command with its code text, length, tolerance and dimension from start or end, as
 * a record that views can bind to. Each property setter stores the value and then raises
 * PropertyChanged with that property's name, so bound views refresh. The constructors write the
 * fields directly and raise no events.
 */
using System.ComponentModel;

namespace ObvoTra.ElementExtentions.StorageClasses.CNC.DataClasses
{
    public class CncCommandInfo : INotifyPropertyChanged
    {
        private CncCommand command;

        /// <summary>
        /// Starts as an empty string, so a default-constructed instance returns "" rather than null
        /// until CommandCode is set.
        /// </summary>
        private string commandCode = "";

        private double commandLength;

        private double dimensionFromStartEnd;

        private double commandTolerance;

        public CncCommandInfo() { }

        /// <summary>
        /// The dimension comes before the length here, unlike the field order, so callers must pass
        /// them positionally in this order.
        /// </summary>
        public CncCommandInfo(CncCommand command, string commandCode,
            double dimensionFromStartEnd, double commandLength, double commandTolerance)
        {
            this.command = command;
            this.commandCode = commandCode;
            this.dimensionFromStartEnd = dimensionFromStartEnd;
            this.commandLength = commandLength;
            this.commandTolerance = commandTolerance;
        }

        public CncCommand Command
        {
            get { return command; }
            // The null-conditional call skips raising when nothing is subscribed. The event is
            // raised even when the assigned value equals the old one.
            set { command = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Command))); }
        }


        public string CommandCode
        {
            get { return commandCode; }
            set { commandCode = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CommandCode))); }
        }

        public double DimensionFromStartEnd
        {
            get { return dimensionFromStartEnd; }
            set { dimensionFromStartEnd = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DimensionFromStartEnd))); }
        }

        public double CommandTolerance
        {
            get { return commandTolerance; }
            set { commandTolerance = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CommandTolerance))); }
        }

        public double CommandLength
        {
            get { return commandLength; }
            set { commandLength = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CommandLength))); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
