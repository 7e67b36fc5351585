-- The journey (vessel call) table named by ControlTrx.MFT_JourneySCN, as MFT_Trx.Journey_TrxLog
-- reads and writes it.
CREATE TABLE MFT_JourneySCN (
    SCN_No           char(35) NOT NULL PRIMARY KEY,
    Vessel_ID        char(10) NULL,
    Vessel_Name      char(35) NULL,
    Call_Sign        char(10) NULL,
    Voy_No           char(35) NULL,
    Port_Opr         char(10) NULL,
    At_Port          char(5)  NULL,
    ETA_Date         datetime NULL,
    ETA_Time         char(10) NULL,
    ETD_Date         datetime NULL,
    ETD_Time         char(10) NULL,
    JourneyNo_Import char(35) NULL,
    JourneyNo_Export char(35) NULL
);
