/*
 * Covers the student, class, section, academic year and promotion services. Creating a student
 * splits the class fees, less any discount, into dated instalments, and later edits, deletions and
 * promotions must keep those instalments and the enrollments in step. Each test class seeds its
 * data through the New helpers and checks results through GetAll, GetInstallments and the
 * dashboard. Refusals are checked both by the exception and by the rows left afterwards.
 */
using Tornevex.DAL.Entities;
using Tornevex.Models;
using Tornevex.Services;
using Xunit;

namespace Tornevex.Tests
{
    public class StudentTests : TestDatabase
    {
        [Fact]
        public void AddingAStudentSplitsTheFeesIntoInstalments()
        {
            int year = NewYear("2025/2026");
            int cls = NewClass("الأول", 1, fees: 1000, installments: 3);

            int id = NewStudent("أحمد علي", cls, year);

            var installments = new PaymentService().GetInstallments(id).ToList();
            // 1000 over three gives 333.33 twice, and the last instalment takes the remainder,
            // 333.34, so the instalments add up exactly to the fees.
            Assert.Equal(new[] { 333.33, 333.33, 333.34 }, installments.Select(x => x.Amount));
            Assert.Equal(new[] { "2025-09-01", "2025-10-01", "2025-11-01" }, installments.Select(x => x.DueDate));
            var listed = new StudentService().GetAll().Single();
            // With no section given, the class is listed under the default section.
            Assert.Equal(("الأول", "2025/2026", "عام"), (listed.ClassName, listed.AcademicYearName, listed.SectionName));
        }

        [Fact]
        public void DiscountIsTakenOffTheFeesAndIntervalSpacesDueDates()
        {
            int year = NewYear("2025/2026");
            int cls = NewClass("الأول", 1, fees: 1000, installments: 2);

            int id = (int)new StudentService().CreateStudent(new Student
            {
                FullName = "سالم", ClassID = cls, AcademicYearID = year, Phone = "091",
                RegistrationDate = "2025-09-01", FirstInstallmentDueDate = "2025-09-15",
                InstallmentIntervalMonths = 3, DiscountAmount = 200
            });

            var installments = new PaymentService().GetInstallments(id).ToList();
            // A discount of 200 leaves 800, split into two instalments of 400. An interval of 3
            // months moves 2025-09-15 to 2025-12-15.
            Assert.Equal(new[] { 400.0, 400.0 }, installments.Select(x => x.Amount));
            Assert.Equal(new[] { "2025-09-15", "2025-12-15" }, installments.Select(x => x.DueDate));
        }

        [Fact]
        public void RefusedStudentLeavesNoRows()
        {
            int year = NewYear("2025/2026");
            int cls = NewClass("الأول", 1);
            var bad = new Student
            {
                FullName = "سالم", ClassID = cls, AcademicYearID = year, Phone = "091",
                RegistrationDate = "2025-09-01", FirstInstallmentDueDate = "2025-09-01", InstallmentIntervalMonths = 7
            };

            // An interval of 7 months is refused, and so is a first due date not written as
            // yyyy-MM-dd.
            Assert.Throws<Exception>(() => new StudentService().CreateStudent(bad));
            bad.InstallmentIntervalMonths = 1;
            bad.FirstInstallmentDueDate = "01/09/2025";
            Assert.Throws<Exception>(() => new StudentService().CreateStudent(bad));

            // Neither refused call leaves a student row.
            Assert.Empty(new StudentService().GetAll());
        }

        [Fact]
        public void TrialRefusesTheEleventhStudent()
        {
            int year = NewYear("2025/2026");
            int cls = NewClass("الأول", 1);
            for (int i = 1; i <= 10; i++)
                NewStudent("طالب " + i, cls, year);

            // The trial allows ten students. The eleventh is refused and the count stays at ten.
            var ex = Assert.Throws<Exception>(() => NewStudent("طالب 11", cls, year));
            Assert.Contains("النسخة التجريبية", ex.Message);
            Assert.Equal(10, new StudentService().GetAll().Count());
        }

        [Fact]
        public void StudentIsEditedAndDeleted()
        {
            int year = NewYear("2025/2026");
            int first = NewClass("الأول", 1);
            int second = NewClass("الثاني", 2);
            int id = NewStudent("أحمد", first, year);

            var service = new StudentService();
            service.UpdateStudent(new Student
            {
                StudentID = id, FullName = "أحمد محمد", ClassID = second, AcademicYearID = year,
                Phone = "0920000000", RegistrationDate = "2025-09-02"
            });

            var listed = service.GetAll().Single();
            // Changing ClassID moves the student to the other class, as the listing shows.
            Assert.Equal(("أحمد محمد", "الثاني", "0920000000"), (listed.FullName, listed.ClassName, listed.Phone));

            // Deleting a student also removes that student's instalments.
            service.DeleteStudent(id);
            Assert.Empty(service.GetAll());
            Assert.Empty(new PaymentService().GetInstallments(id));
        }

        [Fact]
        public void DashboardTotalsAndDueDateChange()
        {
            int year = NewYear("2025/2026");
            int id = NewStudent("أحمد", NewClass("الأول", 1), year);
            new PaymentService().Pay(id, 400, NewPaymentMethod("نقداً"));

            var dashboard = new DashboardService().GetStudentDashboard(id);
            // 400 paid against 1000 leaves the first instalment (333.33) paid, the second partial
            // with 66.67 paid and the third pending, so 600 remains.
            Assert.Equal(("أحمد", 1000.0, 400.0, 600.0), (dashboard.StudentName, dashboard.TotalFees, dashboard.TotalPaid, Math.Round(dashboard.Remaining, 2)));
            Assert.Equal((1, 1, 1), (dashboard.PaidInstallments, dashboard.PartialInstallments, dashboard.PendingInstallments));
            Assert.Equal("2025/2026", dashboard.Installments[0].AcademicYearName);

            var last = dashboard.Installments.Last();
            new DashboardService().UpdateInstallmentDueDate(id, last.InstallmentID, new DateTime(2026, 1, 20));
            // The new date is given as a DateTime and read back as yyyy-MM-dd text.
            Assert.Equal("2026-01-20", new DashboardService().GetStudentDashboard(id).Installments.Last().DueDate);

            // An instalment of another student is refused.
            int other = NewStudent("سالم", NewClass("الثاني", 2), year);
            Assert.Throws<Exception>(() => new DashboardService().UpdateInstallmentDueDate(other, last.InstallmentID, DateTime.Today));
        }
    }

    public class ClassAndSectionTests : TestDatabase
    {
        [Fact]
        public void OneClassPerLevelInASection()
        {
            var service = new ClassService();
            int first = NewClass("الأول", 1);
            int second = NewClass("الثاني", 2);

            // A second class at level 1 in the same section is refused.
            var ex = Assert.Throws<Exception>(() => NewClass("أول مكرر", 1));
            Assert.Equal("المستوى الدراسي مستخدم مسبقًا في هذا القسم", ex.Message);

            // The same level is free in another section.
            int otherSection = (int)new SectionService().Ensure("ثانوي");
            NewClass("أول ثانوي", 1, sectionId: otherSection);

            // Editing keeps its own level, but may not take another class's.
            var cls = service.GetAll().Single(x => x.ClassID == first);
            cls.Fees = 1500;
            // The update leaves the class itself out of the level check, so keeping level 1
            // passes. Taking level 2, which another class holds, fails.
            service.Update(cls);
            Assert.Equal(1500, service.GetAll().Single(x => x.ClassID == first).Fees);
            cls.Level = 2;
            Assert.Throws<Exception>(() => service.Update(cls));

            service.Delete(second);
            Assert.DoesNotContain(service.GetAll(), x => x.ClassID == second);
        }

        [Fact]
        public void ClassWithStudentsIsNotDeleted()
        {
            int cls = NewClass("الأول", 1);
            NewStudent("أحمد", cls, NewYear("2025/2026"));

            // A class with enrolled students cannot be deleted, and the message mentions students.
            var ex = Assert.Throws<Exception>(() => new ClassService().Delete(cls));
            Assert.Contains("طلاب", ex.Message);
        }

        [Fact]
        public void SectionsAreAddedOnceIgnoringSpacesAndCase()
        {
            var service = new SectionService();
            long id = service.Ensure("Science");

            // Ensure trims the name and ignores case, returning the existing id instead of adding
            // a row. GetAll also lists the default section.
            Assert.Equal(id, service.Ensure("  science "));
            Assert.Equal(new[] { "Science", "عام" }, service.GetAll().Select(x => x.SectionName).OrderBy(x => x));
            // A blank name is refused.
            Assert.Throws<Exception>(() => service.Ensure(" "));
        }
    }

    public class AcademicYearTests : TestDatabase
    {
        [Fact]
        public void YearsAreListedAddedEditedAndOnlyTheLatestDeletes()
        {
            var service = new AcademicYearService();
            int first = NewYear("2024/2025");
            int second = NewYear("2025/2026");

            // The later-added year is listed first.
            Assert.Equal(new[] { "2025/2026", "2024/2025" }, service.GetAll().Select(x => x.YearName));

            service.Update(new AcademicYear { AcademicYearID = first, YearName = "2024-2025", IsActive = 0 });
            // An inactive year drops out of GetAll(false) and keeps its new name.
            Assert.Equal(new[] { "2025/2026" }, service.GetAll(false).Select(x => x.YearName));

            // Only the latest year may be deleted, so the older one is refused while a later one
            // exists.
            var ex = Assert.Throws<Exception>(() => service.Delete(first));
            Assert.StartsWith("يمكن حذف آخر سنة دراسية فقط", ex.Message);

            service.Delete(second);
            Assert.Equal(new[] { "2024-2025" }, service.GetAll().Select(x => x.YearName));
            Assert.Throws<Exception>(() => service.Add(new AcademicYear { YearName = " " }));
        }

        [Fact]
        public void YearWithStudentsIsNotDeleted()
        {
            int year = NewYear("2025/2026");
            NewStudent("أحمد", NewClass("الأول", 1), year);

            // A year with students is refused even though it is the only year.
            Assert.Throws<Exception>(() => new AcademicYearService().Delete(year));
            Assert.Single(new AcademicYearService().GetAll());
        }
    }

    public class PromotionTests : TestDatabase
    {
        [Fact]
        public void PassedMoveUpFailedRepeatAndASecondRunIsRefused()
        {
            int oldYear = NewYear("2024/2025");
            int newYear = NewYear("2025/2026");
            int first = NewClass("الأول", 1, fees: 900, installments: 3);
            NewClass("الثاني", 2, fees: 1200, installments: 2);
            int passed = NewStudent("ناجح", first, oldYear, firstDue: "2024-09-01");
            int failed = NewStudent("راسب", first, oldYear, discount: 300);
            int withdrawn = NewStudent("منسحب", first, oldYear);

            var service = new PromotionService();
            // Each enrollment in the old year is marked successful, failed or withdrawn.
            foreach (var e in service.GetByAcademicYear(oldYear))
                service.UpdatePromotionStatus(e.EnrollmentID,
                    e.StudentID == passed ? (int)PromotionStatus.Successful
                    : e.StudentID == failed ? (int)PromotionStatus.Failed
                    : (int)PromotionStatus.Withdrawn);

            // Only successful and failed students are carried over, so 2 is returned and the
            // withdrawn student gets no new enrollment.
            Assert.Equal(2, service.PromoteStudents(oldYear, newYear));

            var enrolled = service.GetByAcademicYear(newYear).ToDictionary(x => x.StudentID);
            Assert.Equal(new[] { failed, passed }.OrderBy(x => x), enrolled.Keys.OrderBy(x => x));
            // The passed student moves to the level 2 class, and the failed one repeats the level
            // 1 class.
            Assert.Equal("الثاني", enrolled[passed].ClassName);
            Assert.Equal("الأول", enrolled[failed].ClassName);
            // The enrollments that were carried over from the old year are flagged as promoted.
            Assert.All(service.GetByAcademicYear(oldYear).Where(x => x.StudentID != withdrawn), x => Assert.True(x.IsAlreadyPromoted));

            // New instalments follow the new class, less the discount, one year after the old ones.
            var passedNew = new PaymentService().GetInstallments(passed).Where(x => x.AcademicYearName == "2025/2026").ToList();
            Assert.Equal(new[] { 600.0, 600.0 }, passedNew.Select(x => x.Amount));
            // The new first due date is the old one, 2024-09-01, moved on by a year.
            Assert.Equal("2025-09-01", passedNew[0].DueDate);
            // The failed student's 900 fees less the 300 discount give 600.
            Assert.Equal(600, new PaymentService().GetInstallments(failed).Where(x => x.AcademicYearName == "2025/2026").Sum(x => x.Amount), 2);

            // A second run between the same years is refused.
            var ex = Assert.Throws<Exception>(() => service.PromoteStudents(oldYear, newYear));
            Assert.Contains("مسبقاً", ex.Message);
        }

        [Fact]
        public void StatusOutsideTheListAndTheSameYearAreRefused()
        {
            int year = NewYear("2025/2026");
            NewStudent("أحمد", NewClass("الأول", 1), year);
            var service = new PromotionService();
            int enrollment = service.GetByAcademicYear(year).Single().EnrollmentID;

            // Statuses 0 and 5 are refused, and so is promoting a year into itself.
            Assert.Throws<Exception>(() => service.UpdatePromotionStatus(enrollment, 0));
            Assert.Throws<Exception>(() => service.UpdatePromotionStatus(enrollment, 5));
            Assert.Throws<Exception>(() => service.PromoteStudents(year, year));
        }
    }
}
