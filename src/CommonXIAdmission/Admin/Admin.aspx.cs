/*
 * Serves the admin list of applicants and needs an admin session; without one, any request is sent
 * to the login page. The ListView lvDetail is filled from XIStudentDetail.GetAll. It is bound on
 * first load and bound again after each delete and each page change. A row command either deletes
 * an applicant or opens that applicant's printable report. The export button reads the applicant
 * table directly and streams every row as an .xlsx download built with ClosedXML.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Configuration;
using System.Data.SqlClient;
using ClosedXML.Excel;
using System.IO;
using XIBIZ;
namespace CommonXIAdmission.Admin
{
    public partial class Admin : System.Web.UI.Page
    {
        /// <summary>
        /// Connection string read from configuration; only ApplicantDetail uses it, and the list
        /// data comes through XIBIZ instead.
        /// </summary>
        string ctr = WebConfigurationManager.ConnectionStrings["LocalSqlServer"].ConnectionString;

        protected void Page_Load(object sender, EventArgs e)
        {
            // A first load with a session binds the list, and any request without a session goes
            // to login, postback or not. A postback with a session skips binding here; the event
            // handlers below bind the list again.
            if (!IsPostBack || Session["UserName"] == null)
            {
                if (Session["UserName"] != null)
                {
                    GetDetail();
                }
                else
                {
                    Response.Redirect("../Login.aspx");
                }
            }
        }

        private void GetDetail()
        {
            System.Data.DataTable dtDetail = XIBIZ.XIStudentDetail.GetAll().Tables[0];
            lvDetail.DataSource = dtDetail;
            lvDetail.DataBind();
        }

        protected void lvDetail_ItemCommand(object sender, ListViewCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                // The applicant's ID travels in CommandArgument. The list is bound again here only
                // when the returned table has rows, but the ItemDeleting handler below also binds
                // it again after this command.
                System.Data.DataTable dtDetail = XIBIZ.XIStudentDetail.DeleteApplicant(Convert.ToInt32(e.CommandArgument)).Tables[0];

                if (dtDetail.Rows.Count > 0)
                {
                    this.GetDetail();
                }
            }
            if (e.CommandName == "Print")
            {

                // The ID is kept in session and also passed in the query string; the report page
                // reads the query string and shows the form because this session holds UserName.
                Session["ApplicantID"] = Convert.ToInt32(e.CommandArgument);

                Response.Redirect("/XIReport.ASPX?applicant=" + Session["ApplicantID"]);
            }
        }

        /// <summary>
        /// ListView raises ItemDeleting after a Delete command, and a ListView not tied to a data
        /// source control throws if nothing handles it, so this handler only binds the list again.
        /// </summary>
        protected void lvDetail_ItemDeleting(object sender, ListViewDeleteEventArgs e)
        {
            GetDetail();
        }

        /// <summary>
        /// Reads every applicant row straight from the database for the export, ordered by
        /// ApplicantID. PaymentStatus is 'Paid' only where IsSubmit is 1, so 0 and NULL both read
        /// 'Not Paid'. Submitted_Date is CreateDate plus 12 hours and 30 minutes, so 09:00 becomes
        /// 21:30.
        /// </summary>
        private System.Data.DataTable ApplicantDetail()
        {
            using (SqlConnection conn = new SqlConnection(ctr))
            {
                using (SqlCommand command = new SqlCommand(@"SELECT ApplicantID,Applicationfor,case when IsSubmit=1 then 'Paid' else 'Not Paid' end as PaymentStatus,TransactionID,Name,Stream,Subjects,Dob,Dobwords,Nationality,AadharNo,Religion ,Gender,Language,Category,BloodGroup,SAILEmployee as StaffWard,UrbnRural,Transportation,BusStop,PermanentAddress,Mobile,EmailID,PresentAddress,SingleParent,FatherName,MotherName,FatEducation,MatEducation,FatOccupation,MatOccupation,FatOrganisationName ,MatOrganisationName,FatDesignation,MatDesignation,FatAddress,MatAddress,FatOfficePh,MatOfficePh,FatherAadharNo,MotherAadharNo,FatherEmailID,MotherEmailID,SchoolAlumni,YearOfPassing,LastAttendedSchoolDetail,NameOfBoard,AffilationNo,BoardRollNo,PMGrade,Sibling,AdmissionNo,SiblingName,ClassFk,SectionFk,TenthPassYear,Type,EngMarks,SciMarks,MathsMarks,HindiMarks,SstMarks,MarkPercentage,Medium,DATEADD(mi, 30, DATEADD(hh, 12, CreateDate))  as Submitted_Date FROM dbo.XITbl order by ApplicantID asc"))
                {
                    using (SqlDataAdapter da = new SqlDataAdapter())
                    {
                        DataTable table = new DataTable();
                        command.CommandType = CommandType.Text;
                        command.Connection = conn;
                        da.SelectCommand = command;
                        // Fill opens and closes the connection itself, so no explicit Open is
                        // needed.
                        da.Fill(table);
                        return table;
                    }
                }
            }

        }


        /// <summary>
        /// Wraps the export table in a DataSet so ClosedXML can add it as a worksheet; the DataSet
        /// holds just that one table.
        /// </summary>
        public DataSet getDataSetExportToExcel()
        {
            DataSet ds = new DataSet();

            DataTable dataSheetforApplicantDetails = new DataTable("ApplicantDetail");

            dataSheetforApplicantDetails = ApplicantDetail();

            ds.Tables.Add(dataSheetforApplicantDetails);

            return ds;
        }

        protected void btnExpor1_Click(object sender, EventArgs e)
        {
            DataSet ds = getDataSetExportToExcel();
            using (XLWorkbook wb = new XLWorkbook())
            {
                // Each table in the DataSet becomes one worksheet, and the workbook style then
                // centres and bolds every cell.
                wb.Worksheets.Add(ds);
                wb.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
                wb.Style.Font.Bold = true;

                // Clearing first drops any page output already buffered, so the response carries
                // only the file bytes.
                Response.Clear();
                Response.Buffer = true;
                Response.Charset = "";
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;filename= CandidateList.xlsx");
                using (MemoryStream MyMemoryStream = new MemoryStream())
                {
                    wb.SaveAs(MyMemoryStream);
                    MyMemoryStream.WriteTo(Response.OutputStream);
                    Response.Flush();
                    // End stops the rest of the page lifecycle, so no page markup is appended
                    // after the workbook bytes.
                    Response.End();
                }
            }
        }

        protected void lvDetail_PagePropertiesChanging(object sender, PagePropertiesChangingEventArgs e)
        {
            DataPager dataPager = (DataPager)lvDetail.FindControl("DataPager1");
            // The pager needs the new start row and page size before the list is bound again, or
            // the list would redraw the old page; false stops the pager from binding on its own.
            dataPager.SetPageProperties(e.StartRowIndex, e.MaximumRows, false);
            GetDetail();

        }
    }
}
