/*
 * Describes a selection of data as a file, a file set or a month, with optional period bounds and
 * file-set opening options. Implementations supply Clone and a typed Equals.
 */
using System;

namespace BriraRa.Project.Selection
{
    public interface IValraVexDataSelection
    {
        string BaseName { get; }

        OpenFileSetOptions Options { get; }

        string OriginalFileName { get; }

        /// <summary>
        /// PeriodEnd and PeriodStart are nullable, so a selection may lack either bound.
        /// </summary>
        DateTime? PeriodEnd { get; }

        DateTime? PeriodStart { get; }

        string SelectionName { get; }

        ValraVexDataSelectionType SelectionType { get; }

        IValraVexDataSelection Clone();

        bool Equals(IValraVexDataSelection other);
    }

    /// <summary>
    /// File is 0, so it is the default value of an unassigned field.
    /// </summary>
    public enum ValraVexDataSelectionType
    {
        File,
        FileSet,
        Month
    }

    [Flags]
    public enum OpenFileSetOptions
    {
        None = 0x00,
        CompleteMonth = 0x01,
        DataBefore = 0x02,
        DataAfter = 0x04,
        FileSet = 0x08,
        Ask = 0x10,
    }
}
