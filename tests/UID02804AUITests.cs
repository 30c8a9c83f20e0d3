namespace Ixlelin.UserPanel.Tests
{
    using System;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Dot.StreamObject;
    using Xunit;

    /// <summary>
    /// The screen's jobs, through UID02804AUI as the host calls it.
    /// </summary>
    public class UID02804AUITests
    {
        /// <summary>
        /// A DORHDTM entity that marks no key.
        /// </summary>
        public class KeylessDO : EntityObject
        {
            /// <summary>
            /// Mapped to DORHDTM.DO_NO without marking it as a key; DeleteEntity must refuse such
            /// an entity.
            /// </summary>
            private string _DO_NO = "";

            [AttributeMapping(TableName = "DORHDTM", ColumnName = "DO_NO")]
            public String DO_NO
            {
                get { return _DO_NO; }
                set { _DO_NO = value; }
            }
        }

        /// <summary>
        /// Form fields of a DO that saves on the seed data; the rate 4.4525 is the USD default.
        /// </summary>
        private static readonly string[] NEW_DO = { "Txt_DORHDTM_ODTP_CODE=DO", "Txt_DORHDTM_COMP_CODE=C01", "Txt_DORHDTM_SVIA_CODE=SEA",
            "Txt_DORHDTM_BPN_CODE=B002", "Txt_DORHDTM_CCY_CODE=USD", "Txt_DORHDTM_XCHG_RATE=4.4525", "Txt_DORHDTM_DO_ODTP_RMKS=Pallets" };

        /// <summary>
        /// Twenty DOs numbered 'DO00000001' plus i padded to two digits: DO0000000101 to
        /// DO0000000120, remarks "Batch 1" to "Batch 20". With the seed's three, the list holds 23.
        /// </summary>
        private const string BATCH = "INSERT INTO DORHDTM (DO_NO, ODTP_CODE, COMP_CODE, SVIA_CODE, BPN_CODE, CCY_CODE, XCHG_RATE, DO_ODTP_RMKS)"
            + " SELECT 'DO00000001' || LPAD(i::TEXT, 2, '0'), 'DO', 'C02', 'SEA', 'B003', 'MYR', 1, 'Batch ' || i FROM generate_series(1, 20) i";

        public UID02804AUITests()
        {
            // A new instance, and so freshly loaded data, for every test.
            Db.Reset();
        }

        [Fact]
        public void OpeningShowsTheFirstOrTheLinkedDOWithCaptionsAndToolbar()
        {
            // With no link field the screen opens the first DO.
            Page objPage = Page.Open();

            Assert.Equal("DO0000000001", objPage["Txt_DORHDTM_DO_NO"]);
            Assert.Equal("Acme Trading", objPage["Txt_VARIABLE_BPN_NAME01"]);
            Assert.Equal("VIEW", objPage.Status);
            Assert.Empty(objPage.Messages);
            Assert.Equal(new[] { "FIRST", "PREV", "NEXT", "LAST", "NEW", "EDIT", "DELETE" }, objPage.Buttons);
            string[] cCaptions = Regex.Matches(objPage.Html, "<label for=\"[^\"]*\">([^<]*)</label>").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            // Every caption resolves: 25 labels, none empty or left as its "lbl_" key.
            Assert.Equal(25, cCaptions.Length);
            Assert.DoesNotContain(cCaptions, c => c == "" || c.StartsWith("lbl_"));
            // A required field's caption cell has class "req"; in VIEW the input is read-only and
            // its size is maxlength plus one (9 for 8).
            Assert.Contains("<th class=\"req\"><label for=\"Txt_DORHDTM_ODTP_CODE\">Document type</label>", objPage.Html);
            Assert.Contains("name=\"Txt_DORHDTM_ODTP_CODE\" id=\"Txt_DORHDTM_ODTP_CODE\" value=\"DO\" size=\"9\" maxlength=\"8\" readonly>", objPage.Html);

            // An lnk_ field opens that DO instead of the first.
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
            // Past either end the DO stays as it was and a message names the key field.
            Assert.Equal(new[] { "No next record: DO number" }, objPage.Post("NEXT", "VIEW").Messages);

            objPage = objPage.Post("FIRST", "VIEW").Post("PREV", "VIEW");
            Assert.Equal(new[] { "No previous record: DO number" }, objPage.Messages);
            Assert.Equal("DO0000000001", objPage["Txt_DORHDTM_DO_NO"]);
        }

        [Fact]
        public void NewShowsTheDefaultsAndSaveAddsTheDO()
        {
            // Key, currency, rate and service are posted blank so that the defaults show: TRUCK,
            // and MYR at 1.0000000.
            Page objPage = Page.Open().Post("DEFAULT", "ADDNEW", "Txt_DORHDTM_DO_NO=", "Txt_DORHDTM_CCY_CODE=", "Txt_DORHDTM_XCHG_RATE=", "Txt_DORHDTM_SVIA_CODE=");
            Assert.Equal("ADDNEW", objPage.Status);
            Assert.Equal("TRUCK", objPage["Txt_DORHDTM_SVIA_CODE"]);
            Assert.Equal("1.0000000", objPage["Txt_DORHDTM_XCHG_RATE"]);
            Assert.Equal(new[] { "SAVE_NEW", "CANCEL" }, objPage.Buttons);
            // In ADDNEW the currency input is not read-only.
            Assert.DoesNotContain("name=\"Txt_DORHDTM_CCY_CODE\" id=\"Txt_DORHDTM_CCY_CODE\" value=\"MYR\" size=\"4\" maxlength=\"3\" readonly", objPage.Html);

            // The ADDNEW event posted with VIEW as its status saves; on success the screen is back
            // in VIEW on the new number, 4.
            objPage = objPage.Post("ADDNEW", "VIEW", NEW_DO);
            Assert.Empty(objPage.Messages);
            Assert.Equal("VIEW", objPage.Status);
            Assert.Equal("DO0000000004", objPage["Txt_DORHDTM_DO_NO"]);
            Assert.Equal("Borneo Supplies", objPage["Txt_VARIABLE_BPN_NAME01"]);
            Assert.Equal("ADMIN", objPage["Txt_DORHDTM_UZADD_USER"]);
            Assert.Equal("Pallets|Draft", Db.Scalar("SELECT DO_ODTP_RMKS || '|' || ODTP_STATUS FROM DORHDTM WHERE DO_NO = 'DO0000000004'"));
        }

        [Fact]
        public void NewOffersTheBrowseListsAndTheFieldDependenciesOfTheTables()
        {
            Page objPage = Page.Open().Post("DEFAULT", "ADDNEW");

            // Each browse button names its list, key column and target field; the CUS_CODE list is
            // embedded with all three partners.
            Assert.Contains("onclick=\"XBrowse('CUS_CODE', 'BPN_CODE', 'Txt_DORHDTM_BPN_CODE')\">...</button>", objPage.Html);
            Assert.Contains("\"CUS_CODE\":[{\"BPN_CODE\":\"B001\",\"BPN_NAME01\":\"Acme Trading\"},{\"BPN_CODE\":\"B002\",\"BPN_NAME01\":\"Borneo Supplies\"},"
                + "{\"BPN_CODE\":\"B003\",\"BPN_NAME01\":\"Cahaya Logistics\"}]", objPage.Html);
            Assert.Contains("\"BXD20139A\":[{\"BPN_CODE\":\"B001\",\"BPN_NAME01\":\"Acme Trading\"}", objPage.Html);
            // XDepends lists, per dependency, the list, key column, source column and field filled
            // on a pick.
            Assert.Contains("var XDepends = [{\"UGET_CODE\":\"BXD20139A\",\"KEY_COLUMN\":\"BPN_CODE\",\"SOURCE_COLUMN\":\"BPN_NAME01\",\"TARGET_FIELD\":\"Txt_VARIABLE_BPN_NAME01\"},"
                + "{\"UGET_CODE\":\"UGET0006A\",\"KEY_COLUMN\":\"CCY_CODE\",\"SOURCE_COLUMN\":\"XCHG_RATE\",\"TARGET_FIELD\":\"Txt_DORHDTM_XCHG_RATE\"}];", objPage.Html);

            // Without its ZZDEPEND row a list drops out of both XDepends and the embedded data.
            Db.Execute("DELETE FROM ZZDEPEND WHERE UGET_CODE = 'BXD20139A'");
            objPage = Page.Open().Post("DEFAULT", "ADDNEW");
            Assert.Contains("var XDepends = [{\"UGET_CODE\":\"UGET0006A\",", objPage.Html);
            Assert.DoesNotContain("\"BXD20139A\":", objPage.Html);
        }

        [Fact]
        public void SaveWithAMissingOrUnknownCodeSaysSoAndKeepsWhatWasTyped()
        {
            Page objPage = Page.Open().Post("DEFAULT", "ADDNEW")
                .Post("ADDNEW", "VIEW", NEW_DO.Concat(new[] { "Txt_DORHDTM_ODTP_CODE=", "Txt_DORHDTM_BPN_CODE=NOBODY" }).ToArray());

            // Messages come in field order; the status stays ADDNEW, what was typed is kept, and
            // no row is added.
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

            // A rate the save cannot store fails the whole request: a single message, nothing
            // saved, still in UPDATE.
            objPage = objPage.Post("EDIT", "UPDATE").Post("UPDATE", "VIEW", "Txt_DORHDTM_XCHG_RATE=123456789012");
            Assert.Equal(new[] { "The request failed, nothing was saved: Delivery order" }, objPage.Messages);
            Assert.Equal("UPDATE", objPage.Status);

            // DO0000000003 is seeded as posted; both edit and delete are refused with the same
            // message, and the row is left as it was.
            objPage = Page.Open("lnk_DORHDTM_DO_NO=DO0000000003").Post("EDIT", "UPDATE").Post("UPDATE", "VIEW", "Txt_DORHDTM_DO_ODTP_RMKS=Changed");
            Assert.Equal(new[] { "Already posted, it cannot be changed: DO number (DO0000000003)" }, objPage.Messages);
            Assert.Equal("UPDATE", objPage.Status);
            Assert.Equal("Posted delivery", Db.Scalar("SELECT DO_ODTP_RMKS FROM DORHDTM WHERE DO_NO = 'DO0000000003'"));
        }

        [Fact]
        public void DeleteRemovesTheDOAndShowsTheNextAndCancelReturnsToView()
        {
            // Delete removes the DO's DORDTLM rows too and shows the next DO.
            Page objPage = Page.Open().Post("DELETE", "VIEW");

            Assert.Equal("DO0000000002", objPage["Txt_DORHDTM_DO_NO"]);
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM DORHDTM WHERE DO_NO = 'DO0000000001'"));
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM DORDTLM WHERE DO_NO = 'DO0000000001'"));

            objPage = Page.Open("lnk_DORHDTM_DO_NO=DO0000000003").Post("DELETE", "VIEW");
            Assert.Equal(new[] { "Already posted, it cannot be changed: DO number (DO0000000003)" }, objPage.Messages);
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM DORHDTM WHERE DO_NO = 'DO0000000003'"));

            // An entity that marks no key is refused with an exception, and the row count stays at
            // 2.
            Assert.Throws<InvalidOperationException>(() => new StreamContext("IXLELIN").DeleteEntity(new KeylessDO()));
            Assert.Equal(2L, Db.Scalar("SELECT COUNT(*) FROM DORHDTM"));

            objPage = objPage.Post("EDIT", "UPDATE").Post("CANCEL", "VIEW");
            Assert.Equal("VIEW", objPage.Status);
            Assert.Equal("FIRST", objPage.Buttons[0]);
        }

        [Fact]
        public void AnUnknownLiveBlockShowsNoAccessAndNoData()
        {
            // Open still sends the seeded block first, so the query carries two ZZLiveBlock values
            // and the screen gets neither one alone.
            Page objPage = Page.Open("ZZLiveBlock=UNKNOWN");

            Assert.Equal(new[] { "You have no access to: Delivery order" }, objPage.Messages);
            Assert.Equal("", objPage["Txt_DORHDTM_DO_NO"]);
            Assert.Empty(objPage.Rows);
        }

        [Fact]
        public void APickFromTheListOpensThatDOAndMarksIt()
        {
            Db.Execute(BATCH);
            Page objPage = Page.Open();
            // Fifteen rows a page: page 1 holds the seed's three and DO0000000101 to 112, with the
            // current DO marked "cur".
            Assert.Equal(15, objPage.Rows.Length);
            Assert.Equal(new[] { "DO0000000001", "cur" }, new[] { objPage.Rows[0][0], objPage.Rows[0][2] });

            objPage = objPage.Post("ACTIVETAB", "VIEW", "Wxf_PAGE=2");
            // Page 2 holds the other 8, from DO0000000113 to 120.
            Assert.Equal("DO0000000113", objPage.Rows[0][0]);
            Assert.Equal(8, objPage.Rows.Length);

            // ZZEventOpts carries the PK_DATA from the row's onclick, as a click posts it.
            objPage = objPage.Post("PICKUP", "VIEW", "ZZEventOpts=" + objPage.Rows.Single(r => r[0] == "DO0000000115")[1]);
            Assert.Equal("DO0000000115", objPage["Txt_DORHDTM_DO_NO"]);
            Assert.Equal("DO0000000115", objPage.Rows.Single(r => r[2] == "cur")[0]);
        }

        [Fact]
        public void TheLookupNarrowsTheListAndOpensTheFirstMatch()
        {
            // With ZZLOOKUP_ANY_COLUMN on, the lookup searches every column; only DO0000000002
            // matches "port". A blank lookup brings back all three rows without a message.
            Page objPage = Page.Open().Post("LOOKUP", "VIEW", "Txt_Quick_Lookup=port");
            Assert.Equal("DO0000000002", objPage["Txt_DORHDTM_DO_NO"]);
            Assert.Equal(new[] { "DO0000000002" }, objPage.Rows.Select(r => r[0]).ToArray());

            objPage = objPage.Post("LOOKUP", "VIEW", "Txt_Quick_Lookup=");
            Assert.Empty(objPage.Messages);
            Assert.Equal(3, objPage.Rows.Length);

            // With it off, the screen offers a column picker and matches the chosen column only,
            // ignoring case ("b003").
            Db.Execute("UPDATE ZZSETTING SET SETTING_VALUE = 'NO' WHERE SETTING_CODE = 'ZZLOOKUP_ANY_COLUMN'");
            objPage = Page.Open();
            Assert.Contains("<option value=\"DORHDTM.BPN_CODE\">Business partner</option>", objPage.Html);
            objPage = objPage.Post("LOOKUP", "VIEW", "Txt_Quick_Field=DORHDTM.BPN_CODE", "Txt_Quick_Lookup=b003");
            Assert.Equal("DO0000000003", objPage["Txt_DORHDTM_DO_NO"]);
            Assert.Equal(new[] { "DO0000000003" }, objPage.Rows.Select(r => r[0]).ToArray());
        }

        [Fact]
        public void ComingBackToTheTabRestoresTheLookupTheListPageAndTheDO()
        {
            Db.Execute(BATCH);
            // "batch" matches the twenty batch remarks; page 2 and then NEXT leave DO0000000102
            // current.
            Page objPage = Page.Open().Post("LOOKUP", "VIEW", "Txt_Quick_Lookup=batch").Post("ACTIVETAB", "VIEW", "Wxf_PAGE=2").Post("NEXT", "VIEW");
            Assert.Equal("DO0000000102", objPage["Txt_DORHDTM_DO_NO"]);

            // Back from another tab's screen, which posts only the panels' state
            Page objBack = Page.Open(Regex.Matches(objPage.Html, "name=\"(ZZPanels\\$[^\"]+)\" value=\"([^\"]*)\"").Cast<Match>()
                .Select(m => m.Groups[1].Value + "=" + System.Web.HttpUtility.HtmlDecode(m.Groups[2].Value))
                .Concat(new[] { "IsPostBack=1", "ZZEventArgs=ACTIVETAB", "ZZEventStatus=VIEW" }).ToArray());

            Assert.Equal("DO0000000102", objBack["Txt_DORHDTM_DO_NO"]);
            Assert.Equal("batch", objBack["Txt_Quick_Lookup"]);
            // Page 2 of the twenty matches holds the last five, 116 to 120.
            Assert.Equal(new[] { "DO0000000116", "DO0000000117", "DO0000000118", "DO0000000119", "DO0000000120" }, objBack.Rows.Select(r => r[0]).ToArray());
        }

        [Fact]
        public void TheSeededCustomFieldShowsInTheForm()
        {
            Page objPage = Page.Open();
            // The seeded custom field gets a caption, and in ADDNEW an editable input of maxlength
            // 12, size 13.
            Assert.Contains("<label for=\"Txt_CDF_VEHICLE\">Vehicle plate</label>", objPage.Html);
            Assert.Contains("name=\"Txt_CDF_VEHICLE\" id=\"Txt_CDF_VEHICLE\" value=\"\" size=\"13\" maxlength=\"12\">", objPage.Post("DEFAULT", "ADDNEW").Html);
        }
    }
}
