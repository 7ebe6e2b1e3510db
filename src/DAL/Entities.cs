namespace Tornevex.DAL.Entities
{
    public class Student
    {
        public int StudentID { get; set; }
        public string FullName { get; set; } = string.Empty;
        public int ClassID { get; set; }
        public double DiscountAmount { get; set; }
        public string? Phone { get; set; }
        public string RegistrationDate { get; set; } = string.Empty;
        public int Status { get; set; } = 1;

        // Not columns of Students: StudentService reads them from the form to build the
        // enrollment and the instalments.
        public int AcademicYearID { get; set; }
        public string? FirstInstallmentDueDate { get; set; }
        public int InstallmentIntervalMonths { get; set; }
    }

    public class Installment
    {
        public int InstallmentID { get; set; }
        public int StudentID { get; set; }
        public int? EnrollmentID { get; set; }
        public string DueDate { get; set; } = string.Empty;
        public double Amount { get; set; }
        public double PaidAmount { get; set; }
        public int Status { get; set; }

        // Filled by the joins of InstallmentsRepository.GetByStudentId.
        public int? AcademicYearID { get; set; }
        public string? AcademicYearName { get; set; }
    }
}
