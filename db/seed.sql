-- UID02804A: seed data

INSERT INTO ZUODTPTM VALUES ('DO'), ('DOX');
INSERT INTO ZNCOMPTM VALUES ('C01'), ('C02');
INSERT INTO SVIATBM VALUES ('TRUCK'), ('SEA'), ('AIR');
INSERT INTO BPNRTBM VALUES ('B001', 'Acme Trading'), ('B002', 'Borneo Supplies'), ('B003', 'Cahaya Logistics');
INSERT INTO CCYRTBM VALUES ('MYR', 1), ('USD', 4.4525), ('SGD', 3.3010);

INSERT INTO DORHDTM (DO_NO, ODTP_STATUS, ODTP_CODE, COMP_CODE, SVIA_CODE, BPN_CODE, CCY_CODE, XCHG_RATE, DO_ODTP_RMKS, ZADD_DATE, ZADD_USER) VALUES
    ('DO0000000001', 'Draft', 'DO', 'C01', 'TRUCK', 'B001', 'MYR', 1, 'First delivery', '2026-11-02 09:00', 'ADMIN'),
    ('DO0000000002', 'Draft', 'DO', 'C01', 'SEA', 'B002', 'USD', 4.4525, 'Shipment to port', '2026-11-03 10:30', 'ADMIN'),
    ('DO0000000003', 'A', 'DO', 'C01', 'AIR', 'B003', 'SGD', 3.3010, 'Posted delivery', '2026-11-04 14:15', 'ADMIN');
INSERT INTO DORDTLM VALUES ('DO0000000001', 1), ('DO0000000001', 2), ('DO0000000002', 1);

-- Settings for all users
INSERT INTO ZZSETTING VALUES ('', 'ZZOrderByAsc', 'YES'), ('', 'ZZLOOKUP_ANY_COLUMN', 'YES');

-- The screen's defaults when a new DO is started
INSERT INTO ZZDEFAULT VALUES
    ('UID02804A', 'ODTP_CODE', 'DO'),
    ('UID02804A', 'COMP_CODE', 'C01'),
    ('UID02804A', 'SVIA_CODE', 'TRUCK'),
    ('UID02804A', 'CCY_CODE', 'MYR');

-- ADMIN has every right on the screen and no restricting security code
INSERT INTO ZZDOCSPERM VALUES
    ('ADMIN', 'UID02804A', 'ACCESS'), ('ADMIN', 'UID02804A', 'ADDNEW'), ('ADMIN', 'UID02804A', 'UPDATE'),
    ('ADMIN', 'UID02804A', 'DELETE'), ('ADMIN', 'UID02804A', 'SECURITY_CODE');
INSERT INTO ZZDATAPERM (LOGON_ID, TABLE_NAME, SECURITY_RIGHT) VALUES ('ADMIN', 'DORHDTM', 90);

-- The screen's record list, then the masters its browse buttons and field dependencies read
INSERT INTO ZZSQLSTMT VALUES
    ('QID02804A', 'DORHDTM.DO_NO, DORHDTM.ODTP_STATUS, DORHDTM.ODTP_CODE, DORHDTM.COMP_CODE, DORHDTM.BPN_CODE, BPNRTBM.BPN_NAME01, DORHDTM.CCY_CODE, DORHDTM.DO_ODTP_RMKS',
     'DORHDTM LEFT JOIN BPNRTBM ON BPNRTBM.BPN_CODE = DORHDTM.BPN_CODE', '', 'DORHDTM.DO_NO'),
    ('BXD20058A', 'ZUODTPTM.ODTP_CODE', 'ZUODTPTM', '', 'ZUODTPTM.ODTP_CODE'),
    ('COMP_CODE', 'ZNCOMPTM.COMP_CODE', 'ZNCOMPTM', '', 'ZNCOMPTM.COMP_CODE'),
    ('SVIA_CODE', 'SVIATBM.SVIA_CODE', 'SVIATBM', '', 'SVIATBM.SVIA_CODE'),
    ('CUS_CODE', 'BPNRTBM.BPN_CODE, BPNRTBM.BPN_NAME01', 'BPNRTBM', '', 'BPNRTBM.BPN_CODE'),
    ('BXD20139A', 'BPNRTBM.BPN_CODE, BPNRTBM.BPN_NAME01', 'BPNRTBM', '', 'BPNRTBM.BPN_CODE'),
    ('UGET0006A', 'CCYRTBM.CCY_CODE, CCYRTBM.XCHG_RATE', 'CCYRTBM', '', 'CCYRTBM.CCY_CODE');

INSERT INTO ZZCOLUMN VALUES
    ('DORHDTM', 'DO_NO', TRUE), ('DORDTLM', 'DO_NO', TRUE), ('DORDTLM', 'DO_LINE', TRUE),
    ('ZUODTPTM', 'ODTP_CODE', TRUE), ('ZNCOMPTM', 'COMP_CODE', TRUE), ('SVIATBM', 'SVIA_CODE', TRUE),
    ('BPNRTBM', 'BPN_CODE', TRUE), ('CCYRTBM', 'CCY_CODE', TRUE);

-- Document number counters: the next DO of C01 / DO is DO0000000004
INSERT INTO ZZHDKEY VALUES ('C01', 'DO', 'DO', 'DO', 3);

-- Captions ('' for all screens) and message texts
INSERT INTO ZZCAPTION VALUES
    ('UID02804A', 'lbl_UID02804A', 'Delivery order'),
    ('', 'lbl_DO_NO', 'DO number'), ('', 'lbl_ODTP_XREV', 'Revision'), ('', 'lbl_ODTP_STATUS', 'Status'),
    ('', 'lbl_ODTP_CODE', 'Document type'), ('', 'lbl_COMP_CODE', 'Company'), ('', 'lbl_SVIA_CODE', 'Supply via'),
    ('', 'lbl_BPN_CODE', 'Business partner'), ('', 'lbl_BPN_NAME01', 'Partner name'), ('', 'lbl_CCY_CODE', 'Currency'),
    ('', 'lbl_XCHG_RATE', 'Exchange rate'), ('UID02804A', 'lbl_DO_ODTP_RMKS', 'Remark'),
    ('', 'lbl_USECURITY_CODE1', 'Security code 1'), ('', 'lbl_USECURITY_CODE2', 'Security code 2'),
    ('', 'lbl_USECURITY_CODE3', 'Security code 3'), ('', 'lbl_USECURITY_CODE4', 'Security code 4'),
    ('', 'lbl_USECURITY_CODE5', 'Security code 5'), ('', 'lbl_USECURITY_CODE6', 'Security code 6'),
    ('', 'lbl_USECURITY_RIGHT', 'Security right'), ('', 'lbl_USTAGE_CODE', 'Stage'),
    ('', 'lbl_UZADD_DATE', 'Added on'), ('', 'lbl_UZADD_USER', 'Added by'), ('', 'lbl_UZCHG_DATE', 'Changed on'),
    ('', 'lbl_UZCHG_USER', 'Changed by'), ('', 'lbl_XUID_CODE', 'Screen'), ('', 'lbl_UXDIR_CODE', 'Folder'),
    ('', 'lbl_ZZLOOKUP_ANY_COLUMN', 'Any column'),
    ('', 'btn_FIRST', 'First'), ('', 'btn_PREV', 'Previous'), ('', 'btn_NEXT', 'Next'), ('', 'btn_LAST', 'Last'),
    ('', 'btn_NEW', 'New'), ('', 'btn_EDIT', 'Edit'), ('', 'btn_SAVE', 'Save'), ('', 'btn_DELETE', 'Delete'),
    ('', 'btn_CANCEL', 'Cancel'), ('', 'btn_LOOKUP', 'Find'),
    ('', 'msg_DataMiss', 'Please fill in'), ('', 'msg_DataNotFd', 'Not found'), ('', 'msg_DataExist', 'Already exists'),
    ('', 'msg_Posted', 'Already posted, it cannot be changed'), ('', 'msg_DataEOF', 'No next record'),
    ('', 'msg_DataBOF', 'No previous record'), ('', 'msg_DataBlank', 'There are no records'),
    ('', 'msg_NotAccessRight', 'You have no access to'), ('', 'msg_NotAddnewRight', 'You may not add to'),
    ('', 'msg_NotUpdateRight', 'You may not change'), ('', 'msg_NotDeleteRight', 'You may not delete from'),
    ('', 'msg_Failed', 'The request failed, nothing was saved');

-- The BASIC toolbar: each button's event, the status after it, where it shows
INSERT INTO ZZBTNS VALUES
    ('BASIC', 'FIRST', '', 'btn_FIRST', 'FIRST', 'VIEW', 'VIEW', '', 1),
    ('BASIC', 'PREV', '', 'btn_PREV', 'PREV', 'VIEW', 'VIEW', '', 2),
    ('BASIC', 'NEXT', '', 'btn_NEXT', 'NEXT', 'VIEW', 'VIEW', '', 3),
    ('BASIC', 'LAST', '', 'btn_LAST', 'LAST', 'VIEW', 'VIEW', '', 4),
    ('BASIC', 'NEW', '', 'btn_NEW', 'DEFAULT', 'ADDNEW', 'VIEW', '', 5),
    ('BASIC', 'EDIT', '', 'btn_EDIT', 'EDIT', 'UPDATE', 'VIEW', 'Verified', 6),
    ('BASIC', 'SAVE_NEW', '', 'btn_SAVE', 'ADDNEW', 'VIEW', 'ADDNEW', '', 7),
    ('BASIC', 'SAVE', '', 'btn_SAVE', 'UPDATE', 'VIEW', 'UPDATE', '', 8),
    ('BASIC', 'DELETE', '', 'btn_DELETE', 'DELETE', 'VIEW', 'VIEW', 'Verified', 9),
    ('BASIC', 'CANCEL', '', 'btn_CANCEL', 'CANCEL', 'VIEW', 'ADDNEW,UPDATE', '', 10);

INSERT INTO ZZTAB VALUES ('UID02804A', 'UID02804A', 'lbl_UID02804A', 'UID02804A.aspx', 1);

-- Leaving the partner fills its name, leaving the currency its rate
INSERT INTO ZZDEPEND VALUES
    ('UID02804A', 'BXD20139A', 'BPN_CODE', 'BPN_NAME01', 'Txt_VARIABLE_BPN_NAME01'),
    ('UID02804A', 'UGET0006A', 'CCY_CODE', 'XCHG_RATE', 'Txt_DORHDTM_XCHG_RATE');

INSERT INTO ZZCDF (UID_CODE, CDF_CODE, CDF_NAME01, CDF_LENGTH, STATUS_CODE, ORDINAL) VALUES
    ('UID02804A', 'VEHICLE', 'Vehicle plate', 12, 'ADDNEW,UPDATE', 115000);
