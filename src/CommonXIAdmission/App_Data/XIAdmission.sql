-- XIAdmission: tables, stored procedures and seed rows. Batches are split by GO.
CREATE TABLE MIRMUserSection (USERID NVARCHAR(50) NOT NULL PRIMARY KEY, PASSWORD NVARCHAR(50) NOT NULL, USERTYPE INT NOT NULL)
GO
CREATE TABLE ParentTbl (ID INT IDENTITY(1,1) PRIMARY KEY, EmailID NVARCHAR(100) NOT NULL UNIQUE, Mobile NVARCHAR(20), Password NVARCHAR(20))
GO
CREATE TABLE SubjectTbl (id INT IDENTITY(1,1) PRIMARY KEY, subject_name NVARCHAR(100) NOT NULL, sub_cat INT NOT NULL, IsOptional BIT NOT NULL)
GO
CREATE TABLE XITbl (ApplicantID INT IDENTITY(1,1) PRIMARY KEY, ParentFk INT NOT NULL, Applicationfor NVARCHAR(10), Name NVARCHAR(100),
  Stream NVARCHAR(50), Subjects NVARCHAR(500), Dob DATETIME, Dobwords NVARCHAR(200), Nationality NVARCHAR(50), AadharNo NVARCHAR(20),
  Religion NVARCHAR(50), Gender NVARCHAR(10), Language NVARCHAR(50), Category NVARCHAR(20), BloodGroup NVARCHAR(10),
  Transportation NVARCHAR(10), BusStop NVARCHAR(100), UrbnRural NVARCHAR(20), SAILEmployee NVARCHAR(50), PermanentAddress NVARCHAR(500),
  Mobile NVARCHAR(20), EmailID NVARCHAR(100), PresentAddress NVARCHAR(500), SingleParent NVARCHAR(10), FatherName NVARCHAR(100),
  MotherName NVARCHAR(100), FatEducation NVARCHAR(100), MatEducation NVARCHAR(100), FatOccupation NVARCHAR(50), MatOccupation NVARCHAR(50),
  FatOrganisationName NVARCHAR(200), MatOrganisationName NVARCHAR(200), FatDesignation NVARCHAR(100), MatDesignation NVARCHAR(100),
  FatAddress NVARCHAR(500), MatAddress NVARCHAR(500), FatOfficePh NVARCHAR(20), MatOfficePh NVARCHAR(20), FatherAadharNo NVARCHAR(20),
  MotherAadharNo NVARCHAR(20), FatherEmailID NVARCHAR(100), MotherEmailID NVARCHAR(100), AnnualIncome NVARCHAR(50), PhotoName NVARCHAR(200),
  LastAttendedSchoolDetail NVARCHAR(500), NameOfBoard NVARCHAR(100), AffilationNo NVARCHAR(50), BoardRollNo NVARCHAR(50), Sibling BIT,
  AdmissionNo NVARCHAR(50), SiblingName NVARCHAR(100), ClassFk NVARCHAR(10), SectionFk NVARCHAR(10), TenthPassYear NVARCHAR(10),
  SchoolAlumni NVARCHAR(10), AlumniName NVARCHAR(100), AlumniPhone NVARCHAR(20), YearOfPassing NVARCHAR(10), AlumniRelation NVARCHAR(50),
  Type NVARCHAR(20), MathsMarks DECIMAL(18,2), SciMarks DECIMAL(18,2), EngMarks DECIMAL(18,2), HindiMarks DECIMAL(18,2), SstMarks DECIMAL(18,2),
  MarkPercentage DECIMAL(18,2), MaxMarks NVARCHAR(20), ObtMarks NVARCHAR(20), PMGrade NVARCHAR(20), Medium NVARCHAR(50),
  PicOne NVARCHAR(300), PicTwo NVARCHAR(300), PicThree NVARCHAR(300), PicFour NVARCHAR(300), PicFive NVARCHAR(300), Doc1st NVARCHAR(300),
  Doc2nd NVARCHAR(300), Doc3rd NVARCHAR(300), Doc4th NVARCHAR(300), Doc5th NVARCHAR(300), Doc6th NVARCHAR(300), Doc7th NVARCHAR(300),
  Doc8th NVARCHAR(300), Doc9th NVARCHAR(300), Doc10th NVARCHAR(300), IsSaved BIT NOT NULL, IsSubmit BIT NOT NULL, TransactionID NVARCHAR(100),
  CreateDate DATETIME)
GO
INSERT INTO MIRMUserSection (USERID, PASSWORD, USERTYPE) VALUES ('admin', 'Admin#123', 1)
GO
INSERT INTO SubjectTbl (subject_name, sub_cat, IsOptional) VALUES
  ('English', 1, 0), ('Physics', 1, 0), ('Chemistry', 1, 0), ('Mathematics', 1, 0), ('Computer Science', 1, 1), ('Physical Education', 1, 1),
  ('English', 2, 0), ('Physics', 2, 0), ('Chemistry', 2, 0), ('Biology', 2, 0), ('Mathematics', 2, 1), ('Psychology', 2, 1),
  ('English', 3, 0), ('Accountancy', 3, 0), ('Business Studies', 3, 0), ('Economics', 3, 0), ('Mathematics', 3, 1), ('Informatics Practices', 3, 1),
  ('English', 4, 0), ('History', 4, 0), ('Political Science', 4, 0), ('Geography', 4, 0), ('Economics', 4, 1), ('Painting', 4, 1)
GO
-- A new email adds a parent; a known one gets the new password and mobile number.
CREATE PROCEDURE ParentLogin @EmailID NVARCHAR(100), @Mobile NVARCHAR(20), @Password NVARCHAR(20)
AS BEGIN
  UPDATE ParentTbl SET Mobile = @Mobile, Password = @Password WHERE EmailID = @EmailID;
  INSERT INTO ParentTbl (EmailID, Mobile, Password) SELECT @EmailID, @Mobile, @Password WHERE NOT EXISTS (SELECT 1 FROM ParentTbl WHERE EmailID = @EmailID);
  SELECT ID, EmailID FROM ParentTbl WHERE EmailID = @EmailID;
END
GO
CREATE PROCEDURE LoginValidate @EmailID NVARCHAR(100), @Password NVARCHAR(20)
AS BEGIN
  SELECT ID, EmailID, 'Success' AS msg FROM ParentTbl WHERE EmailID = @EmailID AND Password = @Password
  UNION ALL SELECT 0, @EmailID, 'Error' WHERE NOT EXISTS (SELECT 1 FROM ParentTbl WHERE EmailID = @EmailID AND Password = @Password);
END
GO
-- A parent has one application: saving again replaces an unpaid one; a paid one is kept.
CREATE PROCEDURE XIRegistration @ParentFk INT, @Applicationfor NVARCHAR(10), @Name NVARCHAR(100), @Stream NVARCHAR(50), @Subjects NVARCHAR(500),
  @Dob DATETIME, @Dobwords NVARCHAR(200), @Nationality NVARCHAR(50), @AadharNo NVARCHAR(20), @Religion NVARCHAR(50), @Gender NVARCHAR(10),
  @Language NVARCHAR(50), @Category NVARCHAR(20), @BloodGroup NVARCHAR(10), @Transportation NVARCHAR(10), @BusStop NVARCHAR(100),
  @UrbnRural NVARCHAR(20), @SAILEmployee NVARCHAR(50), @PermanentAddress NVARCHAR(500), @Mobile NVARCHAR(20), @EmailID NVARCHAR(100),
  @PresentAddress NVARCHAR(500), @SingleParent NVARCHAR(10), @FatherName NVARCHAR(100), @MotherName NVARCHAR(100), @FatEducation NVARCHAR(100),
  @MatEducation NVARCHAR(100), @FatOccupation NVARCHAR(50), @MatOccupation NVARCHAR(50), @FatOrganisationName NVARCHAR(200),
  @MatOrganisationName NVARCHAR(200), @FatDesignation NVARCHAR(100), @MatDesignation NVARCHAR(100), @FatAddress NVARCHAR(500),
  @MatAddress NVARCHAR(500), @FatOfficePh NVARCHAR(20), @MatOfficePh NVARCHAR(20), @FatherAadharNo NVARCHAR(20), @MotherAadharNo NVARCHAR(20),
  @FatherEmailID NVARCHAR(100), @MotherEmailID NVARCHAR(100), @AnnualIncome NVARCHAR(50), @PhotoName NVARCHAR(200),
  @LastAttendedSchoolDetail NVARCHAR(500), @NameOfBoard NVARCHAR(100), @AffilationNo NVARCHAR(50), @BoardRollNo NVARCHAR(50), @Sibling BIT,
  @AdmissionNo NVARCHAR(50), @SiblingName NVARCHAR(100), @ClassFk NVARCHAR(10), @SectionFk NVARCHAR(10), @TenthPassYear NVARCHAR(10),
  @SchoolAlumni NVARCHAR(10), @AlumniName NVARCHAR(100), @AlumniPhone NVARCHAR(20), @YearOfPassing NVARCHAR(10), @AlumniRelation NVARCHAR(50),
  @Type NVARCHAR(20), @MathsMarks DECIMAL(18,2), @SciMarks DECIMAL(18,2), @EngMarks DECIMAL(18,2), @HindiMarks DECIMAL(18,2),
  @SstMarks DECIMAL(18,2), @MarkPercentage DECIMAL(18,2), @MaxMarks NVARCHAR(20), @ObtMarks NVARCHAR(20), @PMGrade NVARCHAR(20),
  @Medium NVARCHAR(50), @PicOne NVARCHAR(300), @PicTwo NVARCHAR(300), @PicThree NVARCHAR(300), @PicFour NVARCHAR(300), @PicFive NVARCHAR(300),
  @Doc1st NVARCHAR(300), @Doc2nd NVARCHAR(300), @Doc3rd NVARCHAR(300), @Doc4th NVARCHAR(300), @Doc5th NVARCHAR(300), @Doc6th NVARCHAR(300),
  @Doc7th NVARCHAR(300), @Doc8th NVARCHAR(300), @Doc9th NVARCHAR(300), @Doc10th NVARCHAR(300), @IsSaved BIT, @IsSubmit BIT
AS BEGIN
  DELETE FROM XITbl WHERE ParentFk = @ParentFk AND IsSubmit = 0;
  INSERT INTO XITbl (ParentFk, Applicationfor, Name, Stream, Subjects, Dob, Dobwords, Nationality, AadharNo, Religion, Gender, Language, Category,
    BloodGroup, Transportation, BusStop, UrbnRural, SAILEmployee, PermanentAddress, Mobile, EmailID, PresentAddress, SingleParent, FatherName,
    MotherName, FatEducation, MatEducation, FatOccupation, MatOccupation, FatOrganisationName, MatOrganisationName, FatDesignation, MatDesignation,
    FatAddress, MatAddress, FatOfficePh, MatOfficePh, FatherAadharNo, MotherAadharNo, FatherEmailID, MotherEmailID, AnnualIncome, PhotoName,
    LastAttendedSchoolDetail, NameOfBoard, AffilationNo, BoardRollNo, Sibling, AdmissionNo, SiblingName, ClassFk, SectionFk, TenthPassYear,
    SchoolAlumni, AlumniName, AlumniPhone, YearOfPassing, AlumniRelation, Type, MathsMarks, SciMarks, EngMarks, HindiMarks, SstMarks,
    MarkPercentage, MaxMarks, ObtMarks, PMGrade, Medium, PicOne, PicTwo, PicThree, PicFour, PicFive, Doc1st, Doc2nd, Doc3rd, Doc4th, Doc5th,
    Doc6th, Doc7th, Doc8th, Doc9th, Doc10th, IsSaved, IsSubmit, CreateDate)
  SELECT @ParentFk, @Applicationfor, @Name, @Stream, @Subjects, @Dob, @Dobwords, @Nationality, @AadharNo, @Religion, @Gender, @Language, @Category,
    @BloodGroup, @Transportation, @BusStop, @UrbnRural, @SAILEmployee, @PermanentAddress, @Mobile, @EmailID, @PresentAddress, @SingleParent, @FatherName,
    @MotherName, @FatEducation, @MatEducation, @FatOccupation, @MatOccupation, @FatOrganisationName, @MatOrganisationName, @FatDesignation, @MatDesignation,
    @FatAddress, @MatAddress, @FatOfficePh, @MatOfficePh, @FatherAadharNo, @MotherAadharNo, @FatherEmailID, @MotherEmailID, @AnnualIncome, @PhotoName,
    @LastAttendedSchoolDetail, @NameOfBoard, @AffilationNo, @BoardRollNo, @Sibling, @AdmissionNo, @SiblingName, @ClassFk, @SectionFk, @TenthPassYear,
    @SchoolAlumni, @AlumniName, @AlumniPhone, @YearOfPassing, @AlumniRelation, @Type, @MathsMarks, @SciMarks, @EngMarks, @HindiMarks, @SstMarks,
    @MarkPercentage, @MaxMarks, @ObtMarks, @PMGrade, @Medium, @PicOne, @PicTwo, @PicThree, @PicFour, @PicFive, @Doc1st, @Doc2nd, @Doc3rd, @Doc4th, @Doc5th,
    @Doc6th, @Doc7th, @Doc8th, @Doc9th, @Doc10th, @IsSaved, @IsSubmit, GETDATE()
  WHERE NOT EXISTS (SELECT 1 FROM XITbl WHERE ParentFk = @ParentFk);
  SELECT ApplicantID, 'Saved' AS msg FROM XITbl WHERE ParentFk = @ParentFk AND IsSubmit = 0
  UNION ALL SELECT 0, 'Your application has already been submitted and paid.' WHERE EXISTS (SELECT 1 FROM XITbl WHERE ParentFk = @ParentFk AND IsSubmit = 1);
END
GO
CREATE PROCEDURE GetXIRegistration @ApplicantID INT
AS BEGIN
  SELECT * FROM XITbl WHERE ApplicantID = @ApplicantID;
END
GO
CREATE PROCEDURE GetSubjects @sub_cat INT
AS BEGIN
  SELECT id, subject_name FROM SubjectTbl WHERE sub_cat = @sub_cat AND IsOptional = 0 ORDER BY id;
  SELECT id, subject_name FROM SubjectTbl WHERE sub_cat = @sub_cat AND IsOptional = 1 ORDER BY id;
END
GO
-- Marks the applicant (ReceiptNo) paid; a row comes back when the applicant was there to mark.
CREATE PROCEDURE UpdatePaymentTransactionID @ReceiptNo INT, @OrderId NVARCHAR(100)
AS BEGIN
  UPDATE XITbl SET IsSubmit = 1, TransactionID = @OrderId WHERE ApplicantID = @ReceiptNo;
  SELECT ApplicantID FROM XITbl WHERE ApplicantID = @ReceiptNo AND TransactionID = @OrderId;
END
GO
CREATE PROCEDURE GetAll
AS BEGIN
  SELECT ApplicantID, Name, FatherName, Mobile, Stream, CASE WHEN IsSubmit = 1 THEN 'Paid' ELSE 'Not Paid' END AS PaymentStatus, TransactionID
  FROM XITbl ORDER BY ApplicantID;
END
GO
-- The first table has a row when the applicant was there to delete.
CREATE PROCEDURE DeleteApplicant @ApplicantID INT
AS BEGIN
  SELECT ApplicantID FROM XITbl WHERE ApplicantID = @ApplicantID;
  DELETE FROM XITbl WHERE ApplicantID = @ApplicantID;
END
GO
