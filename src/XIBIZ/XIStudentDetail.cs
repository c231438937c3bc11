/*
 * Gives each database command of the admission data a typed static method, and every one of them
 * forwards to Run. Run reads the LocalSqlServer connection string and pairs a comma-separated list
 * of parameter names with the method's arguments by position. It then hands the command name,
 * connection string and parameters to Common.ExcuteQuery, whose DataSet it returns. No state is
 * kept between calls. Apart from UpdatePaymentTransactionID, which reduces its result to a flag,
 * the DataSets go back to callers untouched.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using CMS.Code;

namespace XIBIZ
{
    public static class XIStudentDetail
    {
        private static DataSet Run(string storeProcedure, string names, params object[] values)
        {
            // The connection string is read on every call; a missing LocalSqlServer entry throws
            // NullReferenceException here.
            string cs = ConfigurationManager.ConnectionStrings["LocalSqlServer"].ConnectionString;
            var parameterValue = new Dictionary<string, object>();
            // An empty list must give no keys, because "".Split(',') yields one empty string,
            // which would add a parameter named just "@".
            string[] keys = names.Length == 0 ? new string[0] : names.Split(',');
            for (int i = 0; i < keys.Length; i++)
            {
                // A null argument is stored as DBNull.Value, the ADO.NET marker for a database
                // NULL.
                parameterValue.Add("@" + keys[i].Trim(), values[i] ?? DBNull.Value);
            }
            return new Common().ExcuteQuery(cs, storeProcedure, parameterValue);
        }

        /// <summary>
        /// The password is passed on as given; whatever tables the command returns are handed back
        /// without being read here.
        /// </summary>
        public static DataSet ParentLogin(string EmailID, string Mobile, string Password)
        {
            return Run("ParentLogin", "EmailID,Mobile,Password", EmailID, Mobile, Password);
        }

        public static DataSet LoginValidate(string EmailID, string Password)
        {
            return Run("LoginValidate", "EmailID,Password", EmailID, Password);
        }

        public static DataSet XIRegistration(int ParentFk, string Applicationfor, string Name, string Stream, string Subjects, DateTime Dob,
            string Dobwords, string Nationality, string AadharNo, string Religion, string Gender, string Language, string Category, string BloodGroup,
            string Transportation, string BusStop, string UrbnRural, string SAILEmployee, string PermanentAddress, string Mobile, string EmailID,
            string PresentAddress, string SingleParent, string FatherName, string MotherName, string FatEducation, string MatEducation,
            string FatOccupation, string MatOccupation, string FatOrganisationName, string MatOrganisationName, string FatDesignation, string MatDesignation,
            string FatAddress, string MatAddress, string FatOfficePh, string MatOfficePh, string FatherAadharNo, string MotherAadharNo,
            string FatherEmailID, string MotherEmailID, string AnnualIncome, string PhotoName, string LastAttendedSchoolDetail, string NameOfBoard,
            string AffilationNo, string BoardRollNo, bool Sibling, string AdmissionNo, string SiblingName, string ClassFk, string SectionFk,
            string TenthPassYear, string SchoolAlumni, string AlumniName, string AlumniPhone, string YearOfPassing, string AlumniRelation, string Type,
            decimal? MathsMarks, decimal? SciMarks, decimal? EngMarks, decimal? HindiMarks, decimal? SstMarks, decimal? MarkPercentage,
            string MaxMarks, string ObtMarks, string PMGrade, string Medium, string PicOne, string PicTwo, string PicThree, string PicFour,
            string PicFive, string Doc1st, string Doc2nd, string Doc3rd, string Doc4th, string Doc5th, string Doc6th, string Doc7th, string Doc8th,
            string Doc9th, string Doc10th, bool IsSaved, bool IsSubmit)
        {
            // The name string and the argument list must stay in the same order, since Run matches
            // them only by position and checks neither names nor types. Adding, removing or moving
            // a parameter therefore means editing both lists together, or values land on the wrong
            // names.
            return Run("XIRegistration", "ParentFk,Applicationfor,Name,Stream,Subjects,Dob,Dobwords,Nationality,AadharNo,Religion,Gender,Language,"
                + "Category,BloodGroup,Transportation,BusStop,UrbnRural,SAILEmployee,PermanentAddress,Mobile,EmailID,PresentAddress,SingleParent,"
                + "FatherName,MotherName,FatEducation,MatEducation,FatOccupation,MatOccupation,FatOrganisationName,MatOrganisationName,FatDesignation,"
                + "MatDesignation,FatAddress,MatAddress,FatOfficePh,MatOfficePh,FatherAadharNo,MotherAadharNo,FatherEmailID,MotherEmailID,AnnualIncome,"
                + "PhotoName,LastAttendedSchoolDetail,NameOfBoard,AffilationNo,BoardRollNo,Sibling,AdmissionNo,SiblingName,ClassFk,SectionFk,"
                + "TenthPassYear,SchoolAlumni,AlumniName,AlumniPhone,YearOfPassing,AlumniRelation,Type,MathsMarks,SciMarks,EngMarks,HindiMarks,SstMarks,"
                + "MarkPercentage,MaxMarks,ObtMarks,PMGrade,Medium,PicOne,PicTwo,PicThree,PicFour,PicFive,Doc1st,Doc2nd,Doc3rd,Doc4th,Doc5th,Doc6th,"
                + "Doc7th,Doc8th,Doc9th,Doc10th,IsSaved,IsSubmit",
                ParentFk, Applicationfor, Name, Stream, Subjects, Dob, Dobwords, Nationality, AadharNo, Religion, Gender, Language,
                Category, BloodGroup, Transportation, BusStop, UrbnRural, SAILEmployee, PermanentAddress, Mobile, EmailID, PresentAddress, SingleParent,
                FatherName, MotherName, FatEducation, MatEducation, FatOccupation, MatOccupation, FatOrganisationName, MatOrganisationName, FatDesignation,
                MatDesignation, FatAddress, MatAddress, FatOfficePh, MatOfficePh, FatherAadharNo, MotherAadharNo, FatherEmailID, MotherEmailID, AnnualIncome,
                PhotoName, LastAttendedSchoolDetail, NameOfBoard, AffilationNo, BoardRollNo, Sibling, AdmissionNo, SiblingName, ClassFk, SectionFk,
                TenthPassYear, SchoolAlumni, AlumniName, AlumniPhone, YearOfPassing, AlumniRelation, Type, MathsMarks, SciMarks, EngMarks, HindiMarks, SstMarks,
                MarkPercentage, MaxMarks, ObtMarks, PMGrade, Medium, PicOne, PicTwo, PicThree, PicFour, PicFive, Doc1st, Doc2nd, Doc3rd, Doc4th, Doc5th, Doc6th,
                Doc7th, Doc8th, Doc9th, Doc10th, IsSaved, IsSubmit);
        }

        public static DataSet GetXIRegistration(int ApplicantID)
        {
            return Run("GetXIRegistration", "ApplicantID", ApplicantID);
        }

        public static DataSet GetSubjects(int sub_cat)
        {
            return Run("GetSubjects", "sub_cat", sub_cat);
        }

        public static bool UpdatePaymentTransactionID(string ReceiptNo, string OrderId, string ResponseJSON)
        {
            // The result is true only when the command's first result table has at least one row;
            // a DataSet with no tables throws on Tables[0].
            return Run("UpdatePaymentTransactionID", "ReceiptNo,OrderId", ReceiptNo, OrderId).Tables[0].Rows.Count > 0;
        }

        public static DataSet GetAll()
        {
            // An empty name string sends the command with no parameters.
            return Run("GetAll", "");
        }

        /// <summary>
        /// The DataSet is returned rather than a flag, so callers decide from its tables whether
        /// anything was deleted.
        /// </summary>
        public static DataSet DeleteApplicant(int ApplicantID)
        {
            return Run("DeleteApplicant", "ApplicantID", ApplicantID);
        }
    }
}
