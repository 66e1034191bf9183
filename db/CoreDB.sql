-- CoreDB: the plainest schema the unit firmware lookup needs (MariaDB).
CREATE TABLE IF NOT EXISTS Units (
    UnitId INT NOT NULL PRIMARY KEY,
    FirmWareVersion VARCHAR(32) NULL
);

DROP PROCEDURE IF EXISTS spGetFirmwareVersionByUnitId;
CREATE PROCEDURE spGetFirmwareVersionByUnitId(IN UnitId INT)
    SELECT u.FirmWareVersion FROM Units u WHERE u.UnitId = UnitId;
