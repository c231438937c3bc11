/*
 * Drives the online admission form for a parent signed in through Session["id"]. Page_Load turns
 * away requests without that key, sends parents whose payment is already recorded to
 * xireport.aspx, and hides the optional panels on the first GET. The selection handlers reload the
 * subject lists and switch panels and validators. btnSave_Click saves the uploads, builds the
 * argument list for XIStudentDetail.XIRegistration and, when an ApplicantID comes back, prepares
 * payment data in rzpResponse. CCAvenuePay instead writes a self-posting form for the payment
 * handler, and ParentFk must be filled by Page_Load before the submitted check or the save reads
 * it.
 */
using CMS.Code;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using XIBIZ;
namespace CommonXIAdmission
{
    public partial class Default : System.Web.UI.Page
    {
        int aplicantid;
        /// <summary>
        /// Index constants for the tables in the DataSet returned by
        /// XIStudentDetail.GetXIRegistration; XITbl = 0 selects the first table, which
        /// btnSave_Click reads.
        /// </summary>
        private struct Table
        {
            public const int XITbl = 0;
        }
        string strConnString = System.Configuration.ConfigurationManager.ConnectionStrings["LocalSqlServer"].ConnectionString;
        /// <summary>
        /// Applicant key returned by registration. A value of 0 means no applicant was created on
        /// this request, and it starts at 0 again each time because every postback builds a new
        /// page object.
        /// </summary>
        int ApplicantID = 0;
        /// <summary>
        /// Parent key copied from Session["id"] at the start of Page_Load; CheckIfAlreadySubmitted
        /// and btnSave_Click both depend on it having been set there first.
        /// </summary>
        int ParentFk;
        string emailid;
        string isSubmit;
        /// <summary>
        /// Public so the page markup can read it; it stays null unless btnSave_Click completes a
        /// registration during this request.
        /// </summary>
        public string rzpResponse;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a parent id in session, every request, postbacks included, is redirected to
            // default.aspx.
            if (Session["id"] != null)
            {
                ParentFk = Convert.ToInt32(Session["id"]);
                // The submitted check runs on every request, not just the first GET, so a parent
                // whose payment is recorded is sent to the report instead of getting the form
                // again.
                bool isSubmitted = CheckIfAlreadySubmitted();
                if (isSubmitted == false)
                {
                    // The optional panels start hidden only on the first GET; on later postbacks
                    // their visibility is whatever the selection handlers below last set.
                    if (!Page.IsPostBack)
                    {
                        pnlhidePic.Visible = false;
                        PnlhideDocuments.Visible = false;
                        pnlhidealumni.Visible = false;
                        pnlhidebusStop.Visible = false;
                        pnl1.Visible = false;
                        pnlhidesibling.Visible = false;
                        pnlhideSibling1.Visible = false;
                        pnlhideAumni1.Visible = false;
                        pnlhideSinglleParent.Visible = false;
                    }
                }
                else
                {
                    // The report is addressed here by the parent key ParentFk.
                    Response.Redirect("~/xireport.aspx?applicant=" + ParentFk);
                }
            }
            else
            {
                Response.Redirect("~/default.aspx");
            }
        }

        /// <summary>
        /// Returns true when XITbl has at least one row for this parent with IsSubmit = 1 and a
        /// non-null TransactionID, which is the state Success.aspx writes after payment. For
        /// example, a row with IsSubmit = 1 but TransactionID NULL does not count, so a saved but
        /// unpaid application still gets the form.
        /// </summary>
        private bool CheckIfAlreadySubmitted()
        {
            bool isSubmitted = false;
            string constr = System.Configuration.ConfigurationManager.ConnectionStrings["LocalSqlServer"].ConnectionString;
            using (SqlConnection conn = new SqlConnection(constr))
            {
                SqlCommand comm = new SqlCommand("SELECT 1 FROM XITbl WHERE ParentFk= @ParentFk AND IsSubmit= 1 AND TransactionID IS NOT NULL", conn);
                comm.Parameters.AddWithValue("@ParentFk", ParentFk);
                conn.Open();
                SqlDataReader dr = comm.ExecuteReader();
                if (dr.Read())
                {
                    isSubmitted = true;
                }
            }
            return isSubmitted;
        }

        /// <summary>
        /// Runs the validators in group "p" and continues only when all of them pass. It then saves
        /// the uploaded documents, gathers the form values, and registers the applicant through
        /// XIStudentDetail.XIRegistration. On success it reads the stored record back to prepare
        /// payment data in rzpResponse. Any exception is rethrown unchanged with its original stack
        /// trace.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Validate("p");
                if (Page.IsValid)
                {
                    string fname = string.Empty;
                    string fname1 = string.Empty;
                    string fname2 = string.Empty;
                    string fname3 = string.Empty;
                    string fname4 = string.Empty;
                    string fname6 = string.Empty;
                    string fname7 = string.Empty;
                    string fname8 = string.Empty;
                    string fname9 = string.Empty;

                    // Applicant Photo
                    if (fu.HasFile)
                    {
                        // Each stored name joins a prefix, a new GUID and the client's file name,
                        // for example "XI_" + guid + "photo.jpg", so two uploads with the same
                        // name do not overwrite each other. The photo is saved only when one was
                        // posted; otherwise fname stays empty.
                        string FilePathappimg = "XI_" + Guid.NewGuid().ToString() + Path.GetFileName(fu.PostedFile.FileName);
                        fname = FilePathappimg;
                        fu.SaveAs(Server.MapPath("/Application/Doc/" + FilePathappimg));
                    }

                    string fname16 = string.Empty;
                    // The 1st mark-sheet upload is saved under /Application/Doc/, while the 6th to
                    // 10th are saved under /Doc/. Each stored name is passed to registration in
                    // its own position.
                    fname16 = "1st_" + Guid.NewGuid().ToString() + Path.GetFileName(fu1st.PostedFile.FileName);
                    fu1st.SaveAs(Server.MapPath("/Application/Doc/" + fname16));

                    string fname21 = string.Empty;
                    fname21 = "6th_" + Guid.NewGuid().ToString() + Path.GetFileName(fu6th.PostedFile.FileName);
                    fu6th.SaveAs(Server.MapPath("/Doc/" + fname21));

                    string fname22 = string.Empty;
                    fname22 = "7th_" + Guid.NewGuid().ToString() + Path.GetFileName(fu7th.PostedFile.FileName);
                    fu7th.SaveAs(Server.MapPath("/Doc/" + fname22));

                    string fname23 = string.Empty;
                    fname23 = "8th_" + Guid.NewGuid().ToString() + Path.GetFileName(fu8th.PostedFile.FileName);
                    fu8th.SaveAs(Server.MapPath("/Doc/" + fname23));

                    string fname24 = string.Empty;
                    fname24 = "9th_" + Guid.NewGuid().ToString() + Path.GetFileName(fu9th.PostedFile.FileName);
                    fu9th.SaveAs(Server.MapPath("/Doc/" + fname24));

                    string fname25 = string.Empty;
                    fname25 = "10th_" + Guid.NewGuid().ToString() + Path.GetFileName(fu10th.PostedFile.FileName);
                    fu10th.SaveAs(Server.MapPath("/Doc/" + fname25));

                    bool isbspwcl = false;
                    bool isScholarship = false;
                    bool isSibling = false;

                    // Only "Y" and "N" are handled; any other selected value leaves the flag at
                    // false.
                    switch (drpSailEmp.SelectedValue)
                    {
                        case "Y":
                            isbspwcl = true;
                            break;
                        case "N":
                            isbspwcl = false;
                            break;
                    }
                    switch (drpSibling.SelectedValue)
                    {
                        case "Y":
                            isSibling = true;
                            break;
                        case "N":
                            isSibling = false;
                            break;

                    }

                    string subject = string.Empty;
                    // With no subject items, subject stays empty and the optional subject is
                    // ignored.
                    if (ddlSubject.Items.Count > 0)
                    {
                        // Every item in ddlSubject is included, not only selected ones. For
                        // example, items Physics, Chemistry and Maths with the optional Computer
                        // Science give "Physics,Chemistry,Maths,Computer Science".
                        subject = string.Join(",", ddlSubject.Items.Cast<ListItem>().Select(x => x.Text));
                        // Index 0 is the placeholder that txtStream_SelectedIndexChanged inserts,
                        // so only a real optional choice is appended.
                        if (ddlOptionalSubject.SelectedIndex != 0)
                            subject = subject + "," + ddlOptionalSubject.SelectedItem.Text;
                    }

                    int ParentId = ParentFk;
                    string ApplicationFor = ddlApplicationfor.SelectedValue;
                    string Name = txtApplicantName.Text.Trim();
                    string Stream = txtStream.SelectedValue;
                    string Subjects = subject;
                    // The date must match dd/MM/yyyy exactly. For example, "05/03/2008" becomes 5
                    // March 2008, while "5-3-2008" throws a FormatException, which leaves through
                    // the rethrow below.
                    DateTime DOB = DateTime.ParseExact(txtDOB.Text, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    string DobWords = txtdobinwords.Text.Trim();
                    string Nationality = txtNationality.Text.Trim();
                    string AadharNo = txtaadharNo.Text.Trim();
                    string Religion = txtReligion.Text.Trim();
                    string Gender = drpGender.SelectedValue;
                    string Language = txtLanguage.Text.Trim();
                    string Category = drpCategory.SelectedValue;
                    string BludGroup = txtBloodGroup.Text.Trim();
                    string Transport = ddltransport.SelectedValue;
                    string BusRoute = txtbusstop.Text.Trim();
                    string InCaseUrbNonUrb = ddlurbn.SelectedValue;
                    string IsBsSaiLEmp = drpSailEmp.SelectedValue;
                    string PAddress = txtPAddress.Text.Trim();
                    string Mobile = txtMobile.Text.Trim();
                    string Email = txtEmail.Text.Trim();
                    string CAddress = txtCAddress.Text.Trim();
                    string IsSinglnParent = drpSingleParent.SelectedValue;
                    string FatherName = txtFatherName.Text.Trim();
                    string MotherName = txtMotherName.Text.Trim();
                    string FatherQualification = txtFEduationQualification.Text.Trim();
                    string MotherQualification = txtMEduationQualification.Text.Trim();
                    string FOccupation = ddlFOccupation.SelectedValue;
                    string MOccupation = ddlMOccupation.SelectedValue;
                    string FOrganisation = txtFOrganisation.Text.Trim();
                    string MOrganistion = txtMOrganisation.Text.Trim();
                    string FDesignation = txtFDesignation.Text.Trim();
                    string MDesignation = txtMDesignation.Text.Trim();
                    string FOAddress = txtFOAddress.Text.Trim();
                    string MOAddress = txtMOAddress.Text.Trim();
                    string FOPhone = txtFOPhone.Text.Trim();
                    string MOPhone = txtMOPhone.Text.Trim();
                    string FaadharNo = txtfaadharno.Text.Trim();
                    string MaadharNo = txtmaadharno.Text.Trim();
                    string FatherEmail = txtfatheremailID.Text.Trim();
                    string MotherEmail = txtmotheremailid.Text.Trim();
                    string AnualIncome = txtAnuualIncome.Text;
                    string PhotoName = "";
                    string LastSchollAddress = txtLastSchoolAddress.Text.Trim();
                    string LastBoard = txtBoard.Text.Trim();
                    string LastAffilation = txtAffilationNo.Text.Trim();
                    string LastBoardRoll = txtBoardRollNo.Text.Trim();
                    bool IsScholarship = isSibling;
                    string SiblingAdmissionNo = txtSublingAdmnNo.Text.Trim();
                    string SiblingName = txtSiblingName.Text.Trim();
                    string SiblingClass = drpSiblingClass.SelectedValue;
                    string SiblingSection = ddlsection.SelectedValue;
                    string PassingYear = txtPassingYear.Text;
                    string IsAlumni = drpAlumni.SelectedValue;
                    string NameofAlumni = txtname.Text.Trim();
                    string PhoneNoOfAlumni = txtphno.Text.Trim();
                    string Yearofpass = txtyop.Text.Trim();
                    string RelationShip = txtrelationwithchild.Text.Trim();
                    string PerGrade = ddlPerGarde.SelectedValue;
                    // Subject marks are sent as 0; the grade details travel as raw text from
                    // txtmaxGrade, txtmarkobGrade and txtPerGrade.
                    decimal? SubMath = 0;
                    decimal? SubScience = 0;
                    decimal? SubEnglish = 0;
                    decimal? SubHindi = 0;
                    decimal? SubSST = 0;
                    decimal? SubPercent = 0;
                    // The stored file names go in fixed positions, and fname1 to fname4 and fname6
                    // to fname9 are still empty strings at this point. Only the first table of the
                    // returned DataSet is read.
                    DataTable dt = XIStudentDetail.XIRegistration(ParentId, ApplicationFor, Name, Stream, Subjects, DOB,
                        DobWords, Nationality, AadharNo, Religion, Gender, Language, Category, BludGroup, Transport, BusRoute, InCaseUrbNonUrb,
                        IsBsSaiLEmp, PAddress, Mobile, Email, CAddress, IsSinglnParent, FatherName, MotherName, FatherQualification, MotherQualification,
                        FOccupation, MOccupation, FOrganisation, MOrganistion, FDesignation, MDesignation, FOAddress, MOAddress, FOPhone,
                        MOPhone, FaadharNo, MaadharNo, FatherEmail, MotherEmail, AnualIncome, PhotoName, LastSchollAddress, LastBoard, LastAffilation
                        , LastBoardRoll, IsScholarship, SiblingAdmissionNo, SiblingName, SiblingClass, SiblingSection,
                        PassingYear, IsAlumni, NameofAlumni, PhoneNoOfAlumni, Yearofpass, RelationShip, PerGrade, SubMath, SubScience, SubEnglish,
                        SubHindi, SubSST, SubPercent, txtmaxGrade.Text, txtmarkobGrade.Text,
                        txtPerGrade.Text, txtExamMedium.Text, fname, fname1, fname2, fname3, fname4, fname16, fname6,
                        fname7, fname8, fname9, fname21, fname22, fname23, fname24, fname25, true, false).Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        ApplicantID = Convert.ToInt32(dt.Rows[0]["ApplicantID"]);
                        // An ApplicantID of 0 in the returned row means the registration was
                        // rejected, and that row's msg text is shown in an alert.
                        if (ApplicantID == 0)
                        {
                            Response.Write("<script>alert('" + dt.Rows[0]["msg"].ToString() + "');</script>");
                        }
                        else
                        {
                            // The saved record is read back so that payment uses the stored name,
                            // mobile number and email rather than the raw form input.
                            DataSet ds = XIStudentDetail.GetXIRegistration(ApplicantID);
                            DataTable dt1 = ds.Tables[Table.XITbl];
                            {
                                // Kept in session so later pages in the flow know which applicant
                                // is being paid for.
                                Session["ApplicantID"] = ApplicantID;
                                string applicantName = dt1.Rows[0]["Name"].ToString();
                                string applicantFatherName = dt1.Rows[0]["FatherName"].ToString();
                                string mobileNo = dt1.Rows[0]["Mobile"].ToString();
                                string email = dt1.Rows[0]["EmailID"].ToString();

                                // Store the result into the Response property to be used in the ASPX file.
                                rzpResponse = Common.ProceedToRazorPay(ApplicantID.ToString(), applicantName, mobileNo, email);
                            }
                        }
                    }
                    else
                    {
                        // No row came back, so nothing is shown and rzpResponse stays null.
                        ApplicantID = 0;
                    }


                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Clears the entered marks and rebinds both subject lists for the chosen stream. The
        /// stream maps to a category: PCM is 1, PCB is 2, Commerce is 3, Arts is 4 and anything
        /// else is 0, so "Commerce" gives 3. Table 0 of the result fills the compulsory list and
        /// table 1 fills the optional list.
        /// </summary>
        protected void txtStream_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtEnglishObt.Text = string.Empty;
            txtScienceObt.Text = string.Empty;
            txtMathObt.Text = string.Empty;
            txtHindiObt.Text = string.Empty;
            txtSSTObt.Text = string.Empty;
            txtPercentage.Text = string.Empty;
            int sub_cat = txtStream.SelectedValue == "Science (PCM)" ? 1 : txtStream.SelectedValue == "Science (PCB)" ? 2 : txtStream.SelectedValue == "Commerce" ? 3 : txtStream.SelectedValue == "Arts" ? 4 : 0;
            DataSet ds = XIStudentDetail.GetSubjects(sub_cat);
            ddlSubject.DataSource = ds.Tables[0];
            ddlSubject.DataTextField = "subject_name";
            ddlSubject.DataValueField = "id";
            ddlSubject.DataBind();

            ddlOptionalSubject.DataSource = ds.Tables[1];
            ddlOptionalSubject.DataTextField = "subject_name";
            ddlOptionalSubject.DataValueField = "id";
            ddlOptionalSubject.DataBind();
            // The placeholder is inserted after DataBind so that the bound items do not replace
            // it; btnSave_Click treats index 0 as no optional subject chosen.
            ddlOptionalSubject.Items.Insert(0, new ListItem() { Text = Constants.SELECT, Value = Constants.ZERO });
        }

        protected void ddlApplicationfor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Applications for "11" or "12" show pnl1 and turn on its two validators. Other
            // choices hide both, and a hidden validator does not make Page.IsValid false.
            if (ddlApplicationfor.SelectedValue == "11" || ddlApplicationfor.SelectedValue == "12")
            {
                pnl1.Visible = true;
                this.RequiredFieldValidator9.Visible = true;
                this.reqddlSubject.Visible = true;
            }
            else
            {
                pnl1.Visible = false;
                this.RequiredFieldValidator9.Visible = false;
                this.reqddlSubject.Visible = false;
            }
        }
        /// <summary>
        /// Sends the browser on to the payment request handler. It records TxnID and a fixed amount
        /// of 500.00 in session and collects the gateway fields. It then replaces the response with
        /// an HTML page whose form of hidden inputs posts itself to ccavRequestHandler.aspx on body
        /// load. Response.End stops the page lifecycle so that only this form reaches the client.
        /// </summary>
        public void CCAvenuePay(string TxnID, string StudentName,
            string FatherName, string PhoneNo, string EmailID)
        {
            string Amount = "500.00";
            Session["ApplicationID"] = TxnID;
            // Session["Amount"] must be set before the loop below, which compares the amount field
            // against it.
            Session["Amount"] = Amount;
            Session["OrderID"] = TxnID;

            string strForm = "ccavRequestHandler.aspx";
            // NameValueCollection keeps its keys in the order they were added, so the hidden
            // inputs come out in that order.
            System.Collections.Specialized.NameValueCollection coll = new System.Collections.Specialized.NameValueCollection();
            string strFormMethod = "post";
            string customerData = "customerData";
            coll.Add("tid", TxnID.ToString());
            coll.Add("merchant_id", "YOUR_MERCHANT_ID");
            coll.Add("order_id", TxnID.ToString());
            coll.Add("amount", Amount);
            coll.Add("currency", "INR");
            coll.Add("redirect_url", "https://registration.school.example/TransactionStatus.aspx");
            coll.Add("cancel_url", "http://registration.school.example/Failed.aspx");
            coll.Add("language", "EN");
            coll.Add("merchant_param1", TxnID.ToString());
            coll.Add("merchant_param2", StudentName);
            coll.Add("merchant_param3", FatherName);
            coll.Add("merchant_param4", PhoneNo);
            coll.Add("merchant_param5", EmailID);

            Response.Clear();

            StringBuilder strForm1 = new StringBuilder();
            strForm1.Append("<html><head>");
            strForm1.Append("</head>");
            strForm1.Append("<body onload=\"document." + customerData + ".submit()\">");
            strForm1.Append("<form name=\"" + customerData + "\" method=\"" + strFormMethod + "\" action=\"" + strForm + "\" >");

            for (int i = 0; i < coll.Keys.Count; i++)
            {
                // The amount field is written only when it equals the session amount and is not
                // "0"; for example, "500.00" checked against "500.00" passes. Otherwise the
                // request is redirected to Failed.aspx and the form is never sent.
                if (coll.Keys[i] == "amount")
                {
                    if (Session["Amount"].ToString() == coll[coll.Keys[i]] && coll[coll.Keys[i]] != "0")
                    {
                        strForm1.Append(string.Format("<input name=\"{0}\" type=\"hidden\" value=\"{1}\">", coll.Keys[i], coll[coll.Keys[i]]));
                    }
                    else
                    {
                        Response.Redirect("Failed.aspx");
                    }
                }
                else
                {
                    strForm1.Append(string.Format("<input name=\"{0}\" type=\"hidden\" value=\"{1}\">", coll.Keys[i], coll[coll.Keys[i]]));
                }
            }
            strForm1.Append("</form>");
            strForm1.Append("</body></html>");
            Response.Write(strForm1.ToString());
            Response.End();
        }


        protected void drpSibling_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The alumni panel is shown only for "Y"; any other value hides it.
        /// </summary>
        protected void drpAlumni_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (drpAlumni.SelectedValue == "Y")
            {

                pnlhidealumni.Visible = true;
            }
            else
            {
                pnlhidealumni.Visible = false;
            }
        }

        protected void ddltransport_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddltransport.SelectedValue == "Yes")
            {
                pnlhidebusStop.Visible = false;
                this.RequiredFieldValidator47.Visible = false;
            }
            else
            {
                pnlhidebusStop.Visible = false;
                this.RequiredFieldValidator47.Visible = false;
            }
        }

        /// <summary>
        /// Ends the session, so Page_Load on this form sends the user back to default.aspx until
        /// they sign in again.
        /// </summary>
        protected void lnkLogout_Click(object sender, EventArgs e)
        {
            HttpContext.Current.Session.Abandon();
            HttpContext.Current.Session.Clear();
            HttpContext.Current.Session.Remove("id");
            HttpContext.Current.Session.Remove("EmailID");
            HttpContext.Current.Session.Remove("MobileNo");
            Response.Redirect("default.aspx");
        }

        /// <summary>
        /// The image is shown only when the selected value is exactly "SYVEVEL Staffward"; any
        /// other value hides it.
        /// </summary>
        protected void drpSailEmp_SelectedIndexChanged(object sender, EventArgs e)
        {
            imgSYVEVEL.Visible = drpSailEmp.SelectedValue == "SYVEVEL Staffward";
        }

    }
}
