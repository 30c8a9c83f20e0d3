/*
 * Checks UID02804AM's numbering, navigation, verification, search and rights against the seeded
 * delivery orders DO0000000001 to DO0000000003. NewDO supplies a valid entity, Retrieve drives
 * navigation, and Codes flattens exceptions for assertions.
 */
namespace Ixlelin.UserPanel.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Dot.StreamObject;
    using Ixlelin.Framework;
    using Xunit;

    /// <summary>
    /// The delivery order rules of UID02804AM on the seeded database.
    /// </summary>
    public class UID02804AMTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts from freshly reloaded
        /// data.
        /// </summary>
        public UID02804AMTests()
        {
            Db.Reset();
        }

        private static UID02804AE NewDO()
        {
            UID02804AE objEntity = new UID02804AE();
            objEntity.ODTP_CODE = "DO";
            objEntity.COMP_CODE = "C01";
            objEntity.SVIA_CODE = "SEA";
            objEntity.BPN_CODE = "B002";
            objEntity.CCY_CODE = "USD";
            objEntity.XCHG_RATE = 4.45m;
            objEntity.DO_ODTP_RMKS = "Pallets";
            return objEntity;
        }

        /// <summary>
        /// Returns "field:code" pairs such as "DO_NO:DataBlank", so an assertion checks both the
        /// field and the kind of each exception, in order.
        /// </summary>
        private static string[] Codes(UID02804AE objEntity)
        {
            return objEntity.Exceptions.Select(e => e.Name + ":" + e.Logistic).ToArray();
        }

        /// <summary>
        /// UDEF_CODE picks FIRST, LAST, NEXT or PREV, and DO_NO is the record that NEXT and PREV
        /// move from.
        /// </summary>
        private static UID02804AE Retrieve(UID02804AM objLogic, string cCode, string cDO_NO)
        {
            XEventArgs objArgs = new XEventArgs();
            objArgs.UDEF_CODE = cCode;
            UID02804AE objEntity = new UID02804AE();
            objEntity.DO_NO = cDO_NO;
            return objLogic.Retrieves(objArgs, objEntity);
        }

        [Fact]
        public void AddNewNumbersStampsAndSavesTheDO()
        {
            // Gives ADMIN security code HQ, which the new DO is expected to carry.
            Db.Execute("UPDATE ZZDATAPERM SET SECURITY_CODE1 = 'HQ' WHERE LOGON_ID = 'ADMIN'");
            UID02804AM objLogic = Db.Logic("ADMIN");

            UID02804AE objEntity = objLogic.AddNew(NewDO());
            // Commits so Db.Scalar, on its own connection, can see the row.
            objLogic.Trans.Commit();

            Assert.Empty(objEntity.Exceptions);
            // The seed holds three DOs, so the counter reaches 4: "DO" plus the counter padded to
            // 12 characters.
            Assert.Equal("DO0000000004", objEntity.DO_NO);
            Assert.Equal("Draft", objEntity.ODTP_STATUS);
            Assert.Equal("Borneo Supplies", objEntity.BPN_NAME01);
            Assert.Equal("Verified", objEntity.DATA_STATUS_CODE);
            Assert.Equal("ADMIN", objEntity.UZADD_USER);
            Assert.Equal("HQ", objEntity.USECURITY_CODE1);
            // XCHG_RATE prints with seven decimals, so 4.45 reads as 4.4500000.
            Assert.Equal("HQ|90|Pallets|4.4500000", Db.Scalar("SELECT ZSECURITY_CODE1 || '|' || ZSECURITY_RIGHT || '|' || DO_ODTP_RMKS || '|' || XCHG_RATE FROM DORHDTM WHERE DO_NO = 'DO0000000004'"));

            // A second AddNew in the same transaction takes the next number.
            Assert.Equal("DO0000000005", objLogic.AddNew(NewDO()).DO_NO);
        }

        [Fact]
        public void RetrievesFollowsTheOrderSettingAndSaysWhenThereAreNoDOs()
        {
            // With ZZOrderByAsc set to NO the order is descending, so FIRST is the highest number
            // and NEXT goes down.
            Db.Execute("UPDATE ZZSETTING SET SETTING_VALUE = 'NO' WHERE SETTING_CODE = 'ZZOrderByAsc'");
            UID02804AM objLogic = Db.Logic("ADMIN");

            Assert.Equal("DO0000000003", Retrieve(objLogic, "FIRST", "").DO_NO);
            Assert.Equal("DO0000000001", Retrieve(objLogic, "LAST", "").DO_NO);
            Assert.Equal("DO0000000001", Retrieve(objLogic, "NEXT", "DO0000000002").DO_NO);
            Assert.Equal("DO0000000003", Retrieve(objLogic, "PREV", "DO0000000002").DO_NO);

            // With no rows left, FIRST answers DataBlank on DO_NO and marks the entity Unproven.
            Db.Execute("DELETE FROM DORHDTM");
            UID02804AE objBlank = Retrieve(objLogic, "FIRST", "");
            Assert.Equal(new[] { "DO_NO:DataBlank" }, Codes(objBlank));
            Assert.Equal("Unproven", objBlank.DATA_STATUS_CODE);
        }

        [Fact]
        public void VerifyAndDefaultOfAListAnswerEachEntity()
        {
            UID02804AM objLogic = Db.Logic("ADMIN");
            UID02804AE objGood = NewDO();
            objGood.ATVT_CODE = "ADDNEW";
            UID02804AE objBad = NewDO();
            objBad.ATVT_CODE = "ADDNEW";
            // One entity with two faults; both are reported, SVIA_CODE first.
            objBad.SVIA_CODE = "";
            objBad.COMP_CODE = "C99";

            // A bad entity does not stop the good one; each result stays at its own position.
            List<UID02804AE> objVerified = objLogic.Verify(new List<UID02804AE> { objGood, objBad });
            Assert.Equal(2, objVerified.Count);
            Assert.Empty(objVerified[0].Exceptions);
            Assert.Equal(new[] { "SVIA_CODE:DataMiss", "COMP_CODE:DataNotFd" }, Codes(objVerified[1]));

            UID02804AE objUSD = new UID02804AE();
            objUSD.CCY_CODE = "USD";
            List<UID02804AE> objDefaults = objLogic.Default(new List<UID02804AE> { new UID02804AE(), objUSD });
            // The blank entity gets MYR at rate 1. objUSD is a fresh entity, so its 4.4525000 is a
            // defaulted rate, not NewDO's 4.45.
            Assert.Equal(new[] { "DO|C01|TRUCK|MYR|1.0000000", "DO|C01|TRUCK|USD|4.4525000" },
                objDefaults.Select(e => e.ODTP_CODE + "|" + e.COMP_CODE + "|" + e.SVIA_CODE + "|" + e.CCY_CODE + "|" + e.XCHG_RATE).ToArray());
        }

        [Fact]
        public void UpdateOfAnUnknownDOIsRefused()
        {
            UID02804AM objLogic = Db.Logic("ADMIN");
            UID02804AE objUnknown = NewDO();
            objUnknown.DO_NO = "DO0000000099";

            // Update throws for a key that is not there instead of listing the error on the
            // entity.
            Assert.Equal("DataNotFd", Assert.Throws<LogisticException>(() => objLogic.Update(objUnknown)).Logistic);
        }

        [Fact]
        public void SearchReturnsTheMatchingRowsWithTheirKeys()
        {
            UID02804AM objLogic = Db.Logic("ADMIN");
            XEventArgs objArgs = new XEventArgs();
            objArgs.Top = 10;
            objArgs.Data["T1"] = "DORHDTM.ODTP_STATUS";
            // Lower-case "draft" is expected to match the Draft rows.
            objArgs.Data["V1"] = "draft";

            DataTable objRows = objLogic.Search(objArgs, new UID02804AE()).Wxf.Table;

            Assert.Equal(new[] { "DO0000000001", "DO0000000002" }, objRows.Rows.Cast<DataRow>().Select(r => (string)r["DO_NO"]).ToArray());
            Assert.Equal("Borneo Supplies", objRows.Rows[1]["BPN_NAME01"]);
            UID02804AE objKey = new UID02804AE();
            objKey.DO_NO = "DO0000000002";
            // A row's PK_DATA equals the one an entity with that key builds, so a click on the row
            // finds it.
            Assert.Equal(objKey.PK_DATA, objRows.Rows[1]["PK_DATA"]);

            // Adds DO0000000101 to DO0000000120, which makes 23 rows; Top 12 caps the result.
            Db.Execute("INSERT INTO DORHDTM (DO_NO) SELECT 'DO00000001' || LPAD(i::TEXT, 2, '0') FROM generate_series(1, 20) i");
            XEventArgs objPage = new XEventArgs();
            objPage.Top = 12;
            Assert.Equal(12, objLogic.Search(objPage, new UID02804AE()).Wxf.Table.Rows.Count);
        }

        [Fact]
        public void AUserWithoutTheRightsGetsNothingDone()
        {
            // With no document rights, every operation is refused with the code for its own right.
            Db.Execute("DELETE FROM ZZDOCSPERM");
            UID02804AM objLogic = Db.Logic("ADMIN");
            UID02804AE objEntity = new UID02804AE();
            objEntity.DO_NO = "DO0000000001";

            Assert.Equal(new[] { "UID02804A:NotAccessRight" }, Codes(Retrieve(objLogic, "FIRST", "")));
            Assert.Equal(new[] { "UID02804A:NotAccessRight" }, Codes(objLogic.Search(new XEventArgs(), new UID02804AE())));
            Assert.Equal(new[] { "UID02804A:NotAddnewRight" }, Codes(objLogic.AddNew(NewDO())));
            Assert.Equal(new[] { "UID02804A:NotUpdateRight" }, Codes(objLogic.Update(NewDO())));
            Assert.Equal(new[] { "UID02804A:NotDeleteRight" }, Codes(objLogic.Delete(objEntity)));
            objLogic.Trans.Commit();

            // The commit shows that nothing was added or deleted.
            Assert.Equal(3L, Db.Scalar("SELECT COUNT(*) FROM DORHDTM"));
        }

        [Fact]
        public void SecurityCodesLimitTheDOsAUserReaches()
        {
            // CLERK may only access and delete, and only DO0000000002 carries the HQ code CLERK
            // has.
            Db.Execute("UPDATE DORHDTM SET ZSECURITY_CODE1 = 'HQ' WHERE DO_NO = 'DO0000000002';"
                + "INSERT INTO ZZDOCSPERM VALUES ('CLERK', 'UID02804A', 'ACCESS'), ('CLERK', 'UID02804A', 'DELETE');"
                + "INSERT INTO ZZDATAPERM (LOGON_ID, TABLE_NAME, SECURITY_CODE1) VALUES ('CLERK', 'DORHDTM', 'HQ')");
            UID02804AM objLogic = Db.Logic("CLERK");

            Assert.Equal("DO0000000002", Retrieve(objLogic, "FIRST", "").DO_NO);
            // NEXT past the only DO CLERK can see gives DataEOF, not a DO outside HQ.
            Assert.Equal(new[] { "DO_NO:DataEOF" }, Codes(Retrieve(objLogic, "NEXT", "DO0000000002")));
            UID02804AE objEntity = new UID02804AE();
            objEntity.DO_NO = "DO0000000001";
            // DO0000000001 lies outside HQ, so Delete does not find it and the count stays at 3.
            Assert.Equal(new[] { "DO_NO:DataNotFd" }, Codes(objLogic.Delete(objEntity)));
            objLogic.Trans.Commit();

            Assert.Equal(3L, Db.Scalar("SELECT COUNT(*) FROM DORHDTM"));
        }
    }
}
