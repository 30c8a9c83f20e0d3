namespace Ixlelin.UserPanel.Tests
{
    using System.Linq;
    using System.Text.RegularExpressions;
    using Xunit;

    /// <summary>
    /// The screen's jobs, through UID02804AUI as the host calls it.
    /// </summary>
    public class UID02804AUITests
    {
        private static readonly string[] NEW_DO = { "Txt_DORHDTM_ODTP_CODE=DO", "Txt_DORHDTM_COMP_CODE=C01", "Txt_DORHDTM_SVIA_CODE=SEA",
            "Txt_DORHDTM_BPN_CODE=B002", "Txt_DORHDTM_CCY_CODE=USD", "Txt_DORHDTM_XCHG_RATE=4.4525", "Txt_DORHDTM_DO_ODTP_RMKS=Pallets" };

        public UID02804AUITests()
        {
            Db.Reset();
        }

        [Fact]
        public void OpeningShowsTheFirstOrTheLinkedDOWithCaptionsAndToolbar()
        {
            Page objPage = Page.Open();

            Assert.Equal("DO0000000001", objPage["Txt_DORHDTM_DO_NO"]);
            Assert.Equal("Acme Trading", objPage["Txt_VARIABLE_BPN_NAME01"]);
            Assert.Equal("VIEW", objPage.Status);
            Assert.Empty(objPage.Messages);
            Assert.Equal(new[] { "FIRST", "PREV", "NEXT", "LAST", "NEW", "EDIT", "DELETE" }, objPage.Buttons);
            string[] cCaptions = Regex.Matches(objPage.Html, "<label for=\"[^\"]*\">([^<]*)</label>").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            Assert.Equal(25, cCaptions.Length);
            Assert.DoesNotContain(cCaptions, c => c == "" || c.StartsWith("lbl_"));
            Assert.Contains("<th class=\"req\"><label for=\"Txt_DORHDTM_ODTP_CODE\">Document type</label>", objPage.Html);
            Assert.Contains("name=\"Txt_DORHDTM_ODTP_CODE\" id=\"Txt_DORHDTM_ODTP_CODE\" value=\"DO\" size=\"9\" maxlength=\"8\" readonly>", objPage.Html);

            Assert.Equal("DO0000000003", Page.Open("lnk_DORHDTM_DO_NO=DO0000000003")["Txt_DORHDTM_DO_NO"]);
        }

        [Fact]
        public void TheToolbarMovesThroughTheDOsAndSaysSoPastTheEnds()
        {
            Page objPage = Page.Open().Post("NEXT", "VIEW");
            Assert.Equal("DO0000000002", objPage["Txt_DORHDTM_DO_NO"]);
            Assert.Equal("USD", objPage["Txt_DORHDTM_CCY_CODE"]);

            objPage = objPage.Post("LAST", "VIEW");
            Assert.Equal("DO0000000003", objPage["Txt_DORHDTM_DO_NO"]);
            Assert.Equal(new[] { "No next record: DO number" }, objPage.Post("NEXT", "VIEW").Messages);

            objPage = objPage.Post("FIRST", "VIEW").Post("PREV", "VIEW");
            Assert.Equal(new[] { "No previous record: DO number" }, objPage.Messages);
            Assert.Equal("DO0000000001", objPage["Txt_DORHDTM_DO_NO"]);
        }

        [Fact]
        public void NewShowsTheDefaultsAndSaveAddsTheDO()
        {
            Page objPage = Page.Open().Post("DEFAULT", "ADDNEW", "Txt_DORHDTM_DO_NO=", "Txt_DORHDTM_CCY_CODE=", "Txt_DORHDTM_XCHG_RATE=", "Txt_DORHDTM_SVIA_CODE=");
            Assert.Equal("ADDNEW", objPage.Status);
            Assert.Equal("TRUCK", objPage["Txt_DORHDTM_SVIA_CODE"]);
            Assert.Equal("1.0000000", objPage["Txt_DORHDTM_XCHG_RATE"]);
            Assert.Equal(new[] { "SAVE_NEW", "CANCEL" }, objPage.Buttons);
            Assert.DoesNotContain("name=\"Txt_DORHDTM_CCY_CODE\" id=\"Txt_DORHDTM_CCY_CODE\" value=\"MYR\" size=\"4\" maxlength=\"3\" readonly", objPage.Html);

            objPage = objPage.Post("ADDNEW", "VIEW", NEW_DO);
            Assert.Empty(objPage.Messages);
            Assert.Equal("VIEW", objPage.Status);
            Assert.Equal("DO0000000004", objPage["Txt_DORHDTM_DO_NO"]);
            Assert.Equal("Borneo Supplies", objPage["Txt_VARIABLE_BPN_NAME01"]);
            Assert.Equal("ADMIN", objPage["Txt_DORHDTM_UZADD_USER"]);
            Assert.Equal("Pallets|Draft", Db.Scalar("SELECT DO_ODTP_RMKS || '|' || ODTP_STATUS FROM DORHDTM WHERE DO_NO = 'DO0000000004'"));
        }

        [Fact]
        public void SaveWithAMissingOrUnknownCodeSaysSoAndKeepsWhatWasTyped()
        {
            Page objPage = Page.Open().Post("DEFAULT", "ADDNEW")
                .Post("ADDNEW", "VIEW", NEW_DO.Concat(new[] { "Txt_DORHDTM_ODTP_CODE=", "Txt_DORHDTM_BPN_CODE=NOBODY" }).ToArray());

            Assert.Equal(new[] { "Please fill in: Document type", "Not found: Business partner (NOBODY)" }, objPage.Messages);
            Assert.Equal("ADDNEW", objPage.Status);
            Assert.Equal("NOBODY", objPage["Txt_DORHDTM_BPN_CODE"]);
            Assert.Equal("Pallets", objPage["Txt_DORHDTM_DO_ODTP_RMKS"]);
            Assert.Equal(3L, Db.Scalar("SELECT COUNT(*) FROM DORHDTM"));
        }

        [Fact]
        public void EditAndSaveChangesTheDOButNotAPostedOne()
        {
            Page objPage = Page.Open().Post("EDIT", "UPDATE");
            Assert.Equal("UPDATE", objPage.Status);
            Assert.Equal(new[] { "SAVE", "CANCEL" }, objPage.Buttons);

            objPage = objPage.Post("UPDATE", "VIEW", "Txt_DORHDTM_DO_ODTP_RMKS=Changed remark");
            Assert.Empty(objPage.Messages);
            Assert.Equal("VIEW", objPage.Status);
            Assert.Equal("ADMIN", objPage["Txt_DORHDTM_UZCHG_USER"]);
            Assert.NotEqual("", objPage["Txt_DORHDTM_UZCHG_DATE"]);
            Assert.Equal("Changed remark|Draft", Db.Scalar("SELECT DO_ODTP_RMKS || '|' || ODTP_STATUS FROM DORHDTM WHERE DO_NO = 'DO0000000001'"));

            objPage = Page.Open("lnk_DORHDTM_DO_NO=DO0000000003").Post("EDIT", "UPDATE").Post("UPDATE", "VIEW", "Txt_DORHDTM_DO_ODTP_RMKS=Changed");
            Assert.Equal(new[] { "Already posted, it cannot be changed: DO number (DO0000000003)" }, objPage.Messages);
            Assert.Equal("UPDATE", objPage.Status);
            Assert.Equal("Posted delivery", Db.Scalar("SELECT DO_ODTP_RMKS FROM DORHDTM WHERE DO_NO = 'DO0000000003'"));
        }

        [Fact]
        public void DeleteRemovesTheDOAndShowsTheNextAndCancelReturnsToView()
        {
            Page objPage = Page.Open().Post("DELETE", "VIEW");

            Assert.Equal("DO0000000002", objPage["Txt_DORHDTM_DO_NO"]);
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM DORHDTM WHERE DO_NO = 'DO0000000001'"));
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM DORDTLM WHERE DO_NO = 'DO0000000001'"));

            objPage = objPage.Post("EDIT", "UPDATE").Post("CANCEL", "VIEW");
            Assert.Equal("VIEW", objPage.Status);
            Assert.Equal("FIRST", objPage.Buttons[0]);
        }

        [Fact]
        public void AnUnknownLiveBlockShowsNoAccessAndNoData()
        {
            Page objPage = Page.Open("ZZLiveBlock=UNKNOWN");

            Assert.Equal(new[] { "You have no access to: Delivery order" }, objPage.Messages);
            Assert.Equal("", objPage["Txt_DORHDTM_DO_NO"]);
            Assert.Empty(objPage.Rows);
        }
    }
}
