-- Alignment data ("cal files") schema for MariaDB/MySQL: the tables the cal-file classes of
-- 003_PelraRelSAPhysicsAlignData map with fixed linq2db mappings.
-- Run with the mysql client inside the database of the AlignDataConnectionString setting
-- (see .ci/run or README: it creates database aligndata and user aligndata first).
--
-- The generic cal files (BasicCalFile, StringCalFile, IntegerCalFile, ...) map one table per
-- cal file, named FileName + FileNameExtension (+ "_" + family), in this shape:
--   BasicCalFile:  CREATE TABLE `<name>` (`Index` INT NOT NULL PRIMARY KEY, `Value` DOUBLE NOT NULL);
--   StringCalFile: CREATE TABLE `<name>` (`Index` VARCHAR(500) NOT NULL PRIMARY KEY, `Value` VARCHAR(500));
--   StringIndexedCalFile: CREATE TABLE `<name>` (`Index` VARCHAR(255) NOT NULL PRIMARY KEY, `Value` DOUBLE NOT NULL);
-- (the value column is named after the cal file's CurrentValueColumn, "Value" by default).

-- ProbeCalFile (CalFiles/AlignDataFactory.cs)
CREATE TABLE IF NOT EXISTS `probes` (
  `UniqueID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `ProbeID` INT NOT NULL,
  `ProbeModel` VARCHAR(255) NULL,
  `ProbeSerialNumber` VARCHAR(255) NULL,
  `Attenuation` DOUBLE NULL,
  `Coupling` VARCHAR(255) NULL,
  `Differential` TINYINT(1) NULL,
  `Impedance` DOUBLE NULL,
  `OffsetSlope` DOUBLE NULL,
  `MeasuredOffsetDac` INT NULL,
  `Calibrated` DOUBLE NULL,
  `Description` VARCHAR(255) NULL,
  `InputPort` INT NULL,
  `Gain` DOUBLE NULL
);

CREATE TABLE IF NOT EXISTS `probecorrectionfiltercoeffsvalues` (
  `ParentID` INT NOT NULL,
  `Index` INT NOT NULL,
  `Value` DOUBLE NOT NULL,
  PRIMARY KEY (`ParentID`, `Index`)
);

CREATE TABLE IF NOT EXISTS `supportedprobes` (
  `ProbeID` INT NOT NULL,
  `ProbeModel` VARCHAR(255) NOT NULL,
  `ProbeSerialNumber` VARCHAR(255) NULL,
  `Attenuation` DOUBLE NULL,
  `Coupling` VARCHAR(255) NULL,
  `Differential` TINYINT(1) NULL,
  `Impedance` DOUBLE NULL,
  `OffsetSlope` DOUBLE NULL,
  `MeasuredOffsetDac` INT NULL,
  `Calibrated` DOUBLE NULL,
  `Description` VARCHAR(255) NULL,
  PRIMARY KEY (`ProbeID`, `ProbeModel`)
);

-- TailDataCalFile (CalFiles/TailDataCalFile.2.cs)
CREATE TABLE IF NOT EXISTS `taildata` (
  `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `EAttenBypass1` TINYINT(1) NOT NULL,
  `EAtten1` INT NOT NULL,
  `PreampLow1` TINYINT(1) NOT NULL,
  `EAttenBypass2` TINYINT(1) NOT NULL,
  `EAtten2` INT NOT NULL,
  `PreampLow2` TINYINT(1) NOT NULL
);

CREATE TABLE IF NOT EXISTS `taildatavalues` (
  `ParentID` INT NOT NULL,
  `Index` INT NOT NULL,
  `Value` DOUBLE NOT NULL,
  PRIMARY KEY (`ParentID`, `Index`)
);

-- DDSLOSpurDataCalFile (CalFiles/DDSStandardSpurDataCalRow.2.cs)
CREATE TABLE IF NOT EXISTS `DDSStandardSpurData` (
  `Index` INT NOT NULL PRIMARY KEY,
  `SpurLoLimitDdsFreq` DOUBLE NOT NULL,
  `SpurHiLimitDdsFreq` DOUBLE NOT NULL,
  `SpurDdsHarm` INT NOT NULL,
  `SpurClkHarm` INT NOT NULL,
  `AvoidXOnly` INT NOT NULL
);

-- DoublyFlatnessCalFile (CalFiles/DoublyFlatnessCalTable.cs)
CREATE TABLE IF NOT EXISTS `YtfDoublyFlatnessValues` (
  `Index` INT NOT NULL PRIMARY KEY,
  `AlignmentTime` DOUBLE NOT NULL,
  `CenterFreq` DOUBLE NOT NULL,
  `DeltaCenter` DOUBLE NOT NULL,
  `CenterGain` DOUBLE NOT NULL
);

-- FlatnessCalFile (CalFiles/FlatnessCalFile.cs)
CREATE TABLE IF NOT EXISTS `rfflatness` (
  `ID` INT NOT NULL PRIMARY KEY,
  `AttenType` VARCHAR(255) NOT NULL,
  `Preselector` TINYINT(1) NOT NULL,
  `PA` TINYINT(1) NOT NULL,
  `AC` TINYINT(1) NOT NULL,
  `Band` INT NOT NULL,
  `AttenValue` INT NOT NULL,
  `RFFlatness_Id` INT NOT NULL,
  `LowBandSwitchOff` TINYINT(1) NULL,
  `preselectorAbsent` TINYINT(1) NULL,
  `MechAttenBypass` TINYINT(1) NULL,
  `FpSecondaryRf` TINYINT(1) NULL,
  `SecondRfInput` TINYINT(1) NULL,
  `RfPreselected` TINYINT(1) NULL,
  `FilterPath` INT NULL,
  `AutoFeGainMode` TINYINT(1) NULL,
  `AutoFeGain` INT NULL,
  `IFType` VARCHAR(255) NULL,
  `LowNoisePA` TINYINT(1) NULL,
  `SMixingMode` INT NULL,
  `SIFFrequency` INT NULL
);

CREATE TABLE IF NOT EXISTS `rfflatnessvalues` (
  `ParentID` INT NOT NULL,
  `Index` INT NOT NULL,
  `Value` DOUBLE NOT NULL,
  `RFFlatness_Id` INT NOT NULL,
  PRIMARY KEY (`ParentID`, `Index`)
);
