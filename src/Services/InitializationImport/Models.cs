/*
 * Immutable records carry import rows for academic years, classes within sections, and students
 * linked to a class by section and class name.
 */
using Tornevex.Services;

namespace Tornevex.Services.InitializationImport;

internal sealed record AcademicYearRow(string YearName, int IsActive);

internal sealed record ClassRow(
    string SectionName,
    string ClassName,
    int Level,
    double Fees,
    int NumberOfInstallments);

/// <summary>
/// Phone, section, class and notes may be null.
/// </summary>
internal sealed record StudentRow(
    string StudentCode,
    string FullName,
    string? Phone,
    string? SectionName,
    string? ClassName,
    double PreviousBalance,
    string? Notes);
