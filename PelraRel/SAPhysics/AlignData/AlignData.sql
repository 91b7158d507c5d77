-- Alignment data ("cal files") schema for MariaDB/MySQL: the tables the cal-file classes of
-- PelraRel.SAPhysics.AlignData map with fixed linq2db mappings.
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

-- HwCapabilitiesCalFile (CalFiles/HwCapabilitiesCalFile.cs): table FileName (+ "_" + family), rows keyed
-- by `Index`, one column per HwCapabilitiesRow property (bool TINYINT(1), int INT, double DOUBLE).
CREATE TABLE IF NOT EXISTS `HWCapabilities` (
  `Index` VARCHAR(255) NOT NULL PRIMARY KEY,
  `MinFreq` DOUBLE NOT NULL, `MaxFreq` DOUBLE NOT NULL,
  `RFPreamp` TINYINT(1) NOT NULL, `UWPreamp` TINYINT(1) NOT NULL,
  `MinMechAtten` DOUBLE NOT NULL, `MaxMechAtten` DOUBLE NOT NULL, `MechAttenStep` DOUBLE NOT NULL,
  `MaxRFInputLevel` DOUBLE NOT NULL, `MinExtRefFreq` DOUBLE NOT NULL, `MaxExtRefFreq` DOUBLE NOT NULL,
  `EAtten` TINYINT(1) NOT NULL, `EAttenMaxFreq` DOUBLE NOT NULL, `MinEAtten` DOUBLE NOT NULL,
  `MaxEAtten` DOUBLE NOT NULL, `EAttenStep` DOUBLE NOT NULL,
  `MaxIFBW` DOUBLE NOT NULL, `MinIFBW` DOUBLE NOT NULL,
  `RFPreampMaxFreq` DOUBLE NOT NULL, `UWPreampMaxFreq` DOUBLE NOT NULL,
  `BBIQHwEnabled` TINYINT(1) NOT NULL, `MaxBBIQ1ChBW` DOUBLE NOT NULL, `MinBBIQ1ChBW` DOUBLE NOT NULL,
  `LowBandSwitchBypass` TINYINT(1) NOT NULL, `InternalTGState` TINYINT(1) NOT NULL, `InternalTGRFOn` TINYINT(1) NOT NULL,
  `MinInternalTGOutputLevel` DOUBLE NOT NULL, `MaxInternalTGOutputLevel` DOUBLE NOT NULL,
  `MinInternalTGAtten` INT NOT NULL, `MaxInternalTGAtten` INT NOT NULL,
  `MinInternalTGFreq` DOUBLE NOT NULL, `MaxInternalTGFreq` DOUBLE NOT NULL,
  `MinInternalTGSweepTime` DOUBLE NOT NULL, `MaxInternalTGSweepTime` DOUBLE NOT NULL,
  `MinInternalTGDACValue` INT NOT NULL, `MaxInternalTGDACValue` INT NOT NULL,
  `MaxRFPreselFreq` DOUBLE NOT NULL, `TGCutOffPoint` DOUBLE NOT NULL, `LOOverSweptLimitFreq` DOUBLE NOT NULL,
  `RFPreampMinFreq` DOUBLE NOT NULL, `RFPreampRFPreselMinFreq` DOUBLE NOT NULL,
  `IsTuneAndListenSupported` TINYINT(1) NOT NULL, `PxiTriggerSuppported` TINYINT(1) NOT NULL,
  `LowNoisePreampMinFreq` DOUBLE NOT NULL
);

-- Row 'Default' (the row HADS.PathModelOptions.Init reads and writes back at ObreTra's start), values
-- chosen for the shipped hardware description (ObreTra/Basicsconfig/HardwareInfo, model CPA,
-- options 526,EP2,B25,PFR,P26; its OptionMap sets no option limits, so these values stand as given):
-- 10 Hz..26.5 GHz (526); mechanical attenuator 0..70 dB in 10 dB steps (no fine-step option FSA);
-- no electronic attenuator (no EA3); IF bandwidth 10 MHz standard, 25 MHz with B25 (also the one-channel
-- IQ limit); preamp 100 kHz..3.6 GHz RF and to 26.5 GHz microwave (P26); RF preselected low band and
-- LO limit to 3.6 GHz; external reference 1..50 MHz; no baseband IQ, tracking generator, LNP or PXI trigger.
INSERT IGNORE INTO `HWCapabilities` VALUES ('Default',
  10, 26.5e9,
  1, 1,
  0, 70, 10,
  30, 1e6, 50e6,
  0, 0, 0,
  0, 1,
  25e6, 10e6,
  3.6e9, 26.5e9,
  0, 25e6, 10e6,
  0, 0, 0,
  0, 0,
  0, 0,
  0, 0,
  0, 0,
  0, 0,
  3.6e9, 0, 3.6e9,
  100e3, 100e3,
  0, 0,
  0);

-- The LO pretune alignment's cal files (BasicCalFile; 026 CrusherPretuneDAC, listed in ObreTra's AlignData.xml).
-- VCOPretuneCalCrusherLimit: three rows per alignment point (Index = 3*point + 0: harmonic n, the point tunes the
-- LO to n*200 MHz; + 1 / + 2: lower / upper limit of the measured pretune DAC). Point = (band-1)*4 + i, four
-- points per VCO band 1..3. Nothing in the tree gives these values; chosen self-consistently: band 1 3.8-5.0 GHz,
-- band 2 5.2-6.4 GHz, band 3 6.8-8.6 GHz, limits the whole 16-bit pretune DAC range (0..65535).
-- VCOPretuneCalCrusherAlignValues: Index 100 = iterations of the integrator nulling (chosen 10); the alignment
-- writes its measured points from Index 0 on. The other three tables are written by the alignment.
CREATE TABLE IF NOT EXISTS `VCOPretuneCalCrusherLimit` (`Index` INT NOT NULL PRIMARY KEY, `Value` DOUBLE NOT NULL);
CREATE TABLE IF NOT EXISTS `VCOPretuneCalCrusher3Point` (`Index` INT NOT NULL PRIMARY KEY, `Value` DOUBLE NOT NULL);
CREATE TABLE IF NOT EXISTS `VCOSensitivity` (`Index` INT NOT NULL PRIMARY KEY, `Value` DOUBLE NOT NULL);
CREATE TABLE IF NOT EXISTS `VCOPretuneCalCrusherAlignValues` (`Index` INT NOT NULL PRIMARY KEY, `Value` DOUBLE NOT NULL);
CREATE TABLE IF NOT EXISTS `cf728` (`Index` INT NOT NULL PRIMARY KEY, `Value` DOUBLE NOT NULL);
INSERT IGNORE INTO `VCOPretuneCalCrusherLimit` VALUES
  (0, 19), (1, 0), (2, 65535), (3, 21), (4, 0), (5, 65535),
  (6, 23), (7, 0), (8, 65535), (9, 25), (10, 0), (11, 65535),
  (12, 26), (13, 0), (14, 65535), (15, 28), (16, 0), (17, 65535),
  (18, 30), (19, 0), (20, 65535), (21, 32), (22, 0), (23, 65535),
  (24, 34), (25, 0), (26, 65535), (27, 37), (28, 0), (29, 65535),
  (30, 40), (31, 0), (32, 65535), (33, 43), (34, 0), (35, 65535);
INSERT IGNORE INTO `VCOPretuneCalCrusherAlignValues` VALUES (100, 10);

-- The swept LO's band tables (VCOSynthesizer, narrow IF; listed in ObreTra's AlignData.xml, the band-break file named
-- by the synthesizer's NarrowIFBandBreaksCalFile in 045's KeyXml/Genova.xml). Nothing in the tree gives these values;
-- chosen self-consistently for the shipped hardware (low band only, RF 10 Hz .. 3.6 GHz as HWCapabilities'
-- MaxRFPreselFreq, fundamental mixing, LO band 0):
-- VCONarrowIFBandBreaks: three rows per band (Index = 3*band + 0 start, + 1 stop, + 2 priority, frequencies in Hz).
-- Without LO nulling hardware band 0 is the deleted one: band 0 gives start and priority, band 1 the stop.
-- VCOSynthInternalFactors (SynthCalFile): one row per band, row 0 dropped the same way; the sweep rate columns stay
-- NULL (the synthesizer then takes its base band rates).
CREATE TABLE IF NOT EXISTS `VCONarrowIFBandBreaks` (`Index` INT NOT NULL PRIMARY KEY, `Value` DOUBLE NOT NULL);
INSERT IGNORE INTO `VCONarrowIFBandBreaks` VALUES (0, 10), (1, 3.6e9), (2, 0), (3, 10), (4, 3.6e9), (5, 0);
CREATE TABLE IF NOT EXISTS `VCOSynthInternalFactors` (
  `Index` INT NOT NULL PRIMARY KEY,
  `LO_Harmonic` INT NULL, `VCO_Harmonic` INT NULL, `LOBand` INT NULL, `RFBand` INT NULL,
  `MaximumSweepRateSLN` DOUBLE NULL, `MaximumSweepRateSLW` DOUBLE NULL, `VCOBand` INT NULL,
  `LO_Multiplier` INT NULL, `LO_MultiplierHarmonic` INT NULL, `FirstLOMultiplier` INT NULL, `VDubbyaMultiplier` INT NULL
);
INSERT IGNORE INTO `VCOSynthInternalFactors` (`Index`, `LO_Harmonic`, `VCO_Harmonic`, `LOBand`, `RFBand`, `VCOBand`) VALUES
  (0, 1, 1, 0, 0, 0), (1, 1, 1, 0, 0, 0);

-- The preselector's start-up cal files (024 uWaveYtf.Init; the object Preselector_1002 of 045's
-- KeyXml/GenovaSignalPath.xml, listed in ObreTra's AlignData.xml). Nothing in the tree gives these values;
-- chosen so that the filter runs uncorrected: YtfFreqDrift and YtfFreqTempDrift row 0 = -1 switch the YTF drift
-- and ambient temperature drift adjustments off; YtfFreqDriftMeasurement row 0 = drift history length 1 (the
-- shortest queue), row 5 = ambient time constant 1 (a divisor), row 6 = ambient drift 0; YtfAlignedDelayComp
-- row 1 = 0 (aligned delay coefficients not used), rows 4..51 = the 48 delay compensation coefficients, 0.
CREATE TABLE IF NOT EXISTS `YtfFreqDriftMeasurement` (`Index` INT NOT NULL PRIMARY KEY, `Value` DOUBLE NOT NULL);
CREATE TABLE IF NOT EXISTS `YtfFreqDrift` (`Index` INT NOT NULL PRIMARY KEY, `Value` DOUBLE NOT NULL);
CREATE TABLE IF NOT EXISTS `YtfFreqTempDrift` (`Index` INT NOT NULL PRIMARY KEY, `Value` DOUBLE NOT NULL);
CREATE TABLE IF NOT EXISTS `YtfAlignedDelayComp` (`Index` INT NOT NULL PRIMARY KEY, `Value` DOUBLE NOT NULL);
INSERT IGNORE INTO `YtfFreqDriftMeasurement` VALUES (0, 1), (5, 1), (6, 0);
INSERT IGNORE INTO `YtfFreqDrift` VALUES (0, -1);
INSERT IGNORE INTO `YtfFreqTempDrift` VALUES (0, -1);
INSERT IGNORE INTO `YtfAlignedDelayComp` VALUES (1, 0),
  (4, 0), (5, 0), (6, 0), (7, 0), (8, 0), (9, 0), (10, 0), (11, 0), (12, 0), (13, 0), (14, 0), (15, 0),
  (16, 0), (17, 0), (18, 0), (19, 0), (20, 0), (21, 0), (22, 0), (23, 0), (24, 0), (25, 0), (26, 0), (27, 0),
  (28, 0), (29, 0), (30, 0), (31, 0), (32, 0), (33, 0), (34, 0), (35, 0), (36, 0), (37, 0), (38, 0), (39, 0),
  (40, 0), (41, 0), (42, 0), (43, 0), (44, 0), (45, 0), (46, 0), (47, 0), (48, 0), (49, 0), (50, 0), (51, 0);

-- The LO-frequency band tables of the swept LO (VCOSynthesizer's LO tables, used while SpecifyLOFreqs is set: the LO
-- pretune alignment tunes the LO itself, band by band; listed in ObreTra's AlignData.xml). Nothing in the tree gives
-- these values; chosen self-consistently with VCOPretuneCalCrusherLimit's points (LO = n*200 MHz): VCO band 1
-- 3.7-5.1 GHz, band 2 5.1-6.6 GHz, band 3 6.6-8.7 GHz; row 0 repeats band 3 (the pretune coefficients of band 0 are
-- band 3's, CrusherVCOSynthesizer.FindPretuneCoeffs). LO-frequency tables keep every row (no deleted band).
-- VCOSynthBandBreaksLOFreq: Index = 3*band + 0 start, + 1 stop, + 2 priority (Hz).
-- VCOSynthInternalLOFreq (SynthCalFile): one row per band, LO band = row, the VCO at the LO's fundamental.
CREATE TABLE IF NOT EXISTS `VCOSynthBandBreaksLOFreq` (`Index` INT NOT NULL PRIMARY KEY, `Value` DOUBLE NOT NULL);
INSERT IGNORE INTO `VCOSynthBandBreaksLOFreq` VALUES
  (0, 6.6e9), (1, 8.7e9), (2, 0), (3, 3.7e9), (4, 5.1e9), (5, 0),
  (6, 5.1e9), (7, 6.6e9), (8, 0), (9, 6.6e9), (10, 8.7e9), (11, 0);
CREATE TABLE IF NOT EXISTS `VCOSynthInternalLOFreq` (
  `Index` INT NOT NULL PRIMARY KEY,
  `LO_Harmonic` INT NULL, `VCO_Harmonic` INT NULL, `LOBand` INT NULL, `RFBand` INT NULL,
  `MaximumSweepRateSLN` DOUBLE NULL, `MaximumSweepRateSLW` DOUBLE NULL, `VCOBand` INT NULL,
  `LO_Multiplier` INT NULL, `LO_MultiplierHarmonic` INT NULL, `FirstLOMultiplier` INT NULL, `VDubbyaMultiplier` INT NULL
);
INSERT IGNORE INTO `VCOSynthInternalLOFreq` (`Index`, `LO_Harmonic`, `VCO_Harmonic`, `LOBand`, `RFBand`, `VCOBand`) VALUES
  (0, 1, 1, 0, 0, 0), (1, 1, 1, 1, 0, 1), (2, 1, 1, 2, 0, 2), (3, 1, 1, 3, 0, 3);

-- The preselector center alignment's cal file (BasicCalFile; 026 PreselectorCenterAlgorithm, built as
-- uWavePreselectorCenterAlgorithm, listed in ObreTra's AlignData.xml). Nothing in the tree gives these values;
-- chosen for the shipped YTF preselector (Preselector_1002, the microwave band above the RF preselected low band,
-- 3.6 .. 26.5 GHz as HWCapabilities): rows 1-7 the sweep through the parked preselector: span factor 0.05 (span =
-- 0.05 * frequency, 200 MHz at 4 GHz, wide enough for a YTF passband of some tens of MHz and its offset), 401 points,
-- mechanical attenuation 10 dB, RBW 1 MHz, VBW 1 MHz, sweep time 50 ms, sample detector on (1); rows 8-18 the eleven
-- alignment frequencies (Hz) across the band, 4 .. 25 GHz; row 19 failure threshold 3 dB (the least peak excess
-- over the sweep edges that still has 3 dB points); row 25 low excess noise threshold 10 dB, below which the sweep
-- is repeated with the VBW of row 26, 10 kHz. Rows 20-24 are read by nothing. The alignment writes the center
-- offset (Hz) of alignment frequency k to row 27 + k.
CREATE TABLE IF NOT EXISTS `YtfCenterTuningCurveAlign` (`Index` INT NOT NULL PRIMARY KEY, `Value` DOUBLE NOT NULL);
INSERT IGNORE INTO `YtfCenterTuningCurveAlign` VALUES
  (1, 0.05), (2, 401), (3, 10), (4, 1e6), (5, 1e6), (6, 50), (7, 1),
  (8, 4e9), (9, 6e9), (10, 8e9), (11, 10e9), (12, 12e9), (13, 14e9), (14, 16e9), (15, 18e9), (16, 20e9), (17, 22e9),
  (18, 25e9), (19, 3), (25, 10), (26, 10e3);

-- The LO tuning-curve measurement's cal file (BasicCalFile; 026 VCOTuningCurve in Alignment/DiodeAlignment.cs, run by
-- name; listed in ObreTra's AlignData.xml). Written by the alignment only, so no rows ship: Index 1 on, five per point
-- (VCO band 1..3, LO frequency / 8 in MHz, tune voltage, loop integrator voltage, 1 locked / 0 unlocked), points every
-- 50 MHz (band 1 3000-5950, band 2 4000-7950, band 3 5000-11950 MHz); Index 0 = the next free index.
CREATE TABLE IF NOT EXISTS `VCOTuningCurves` (`Index` INT NOT NULL PRIMARY KEY, `Value` DOUBLE NOT NULL);

-- The radiated RF preselector amplitude alignments' cal files (BasicCalFile; 026 RadiatedAmplitudeAlgorithmRev4 and
-- RadiatedPreampAmplitudeAlgorithmRev4, power-up and align-all-now; listed in ObreTra's AlignData.xml). Nothing in the
-- tree gives these values; chosen: one reference frequency per radiated filter path of the third preselector filter
-- series (RFPresel_BandLockEnum 45..62, Band_3..Band_20), at the centre of its pass band (the notch filter path 58 at
-- 2.65 GHz, above its 1.7-2.4 GHz notch), all below the 3.6 GHz low band.
-- RFPreselRadiatedReferenceFrequency / RFPreselRadiatedAlignmentFilterPathRev3: Index 24 + i = frequency (Hz) / filter
-- path (band lock value) of reference frequency i = 0..17.
-- RFPreselRadiatedDeltaP0Limits (preamp off) / RFPreselRadiatedDeltaP1Limits (preamp on): Index 1 + 2i = lower,
-- 2 + 2i = upper limit (dB) of the filter-minus-through delta of frequency i; chosen -10 and +2 dB for every one.
-- RFPreselRadiatedDeltaP0 / RFPreselRadiatedDeltaP1, written by the alignment: Index 0 = temperature (deg C) and
-- 1 = time (OLE automation date; 0 = never aligned) of the last alignment, 25 + i = delta (dB) of frequency i; shipped
-- as never aligned (25 deg C, time 0, deltas 0).
-- SystemTemperature: Index 1 = the instrument temperature (deg C) the alignment records; chosen 25, the value the
-- frequency response compensators take while the file gives none.
CREATE TABLE IF NOT EXISTS `RFPreselRadiatedReferenceFrequency` (`Index` INT NOT NULL PRIMARY KEY, `Value` DOUBLE NOT NULL);
CREATE TABLE IF NOT EXISTS `RFPreselRadiatedAlignmentFilterPathRev3` (`Index` INT NOT NULL PRIMARY KEY, `Value` DOUBLE NOT NULL);
CREATE TABLE IF NOT EXISTS `RFPreselRadiatedDeltaP0Limits` (`Index` INT NOT NULL PRIMARY KEY, `Value` DOUBLE NOT NULL);
CREATE TABLE IF NOT EXISTS `RFPreselRadiatedDeltaP1Limits` (`Index` INT NOT NULL PRIMARY KEY, `Value` DOUBLE NOT NULL);
CREATE TABLE IF NOT EXISTS `RFPreselRadiatedDeltaP0` (`Index` INT NOT NULL PRIMARY KEY, `Value` DOUBLE NOT NULL);
CREATE TABLE IF NOT EXISTS `RFPreselRadiatedDeltaP1` (`Index` INT NOT NULL PRIMARY KEY, `Value` DOUBLE NOT NULL);
CREATE TABLE IF NOT EXISTS `SystemTemperature` (`Index` INT NOT NULL PRIMARY KEY, `Value` DOUBLE NOT NULL);
INSERT IGNORE INTO `RFPreselRadiatedReferenceFrequency` VALUES
  (24, 41e6), (25, 63.5e6), (26, 97.5e6), (27, 142.5e6), (28, 187.5e6), (29, 232.5e6),
  (30, 277.5e6), (31, 387.5e6), (32, 562.5e6), (33, 737.5e6), (34, 912.5e6), (35, 1.35e9),
  (36, 2.3e9), (37, 2.65e9), (38, 3.25e9), (39, 165e6), (40, 475e6), (41, 825e6);
INSERT IGNORE INTO `RFPreselRadiatedAlignmentFilterPathRev3` VALUES
  (24, 45), (25, 46), (26, 47), (27, 48), (28, 49), (29, 50), (30, 51), (31, 52), (32, 53),
  (33, 54), (34, 55), (35, 56), (36, 57), (37, 58), (38, 59), (39, 60), (40, 61), (41, 62);
INSERT IGNORE INTO `RFPreselRadiatedDeltaP0Limits` VALUES
  (1, -10), (2, 2), (3, -10), (4, 2), (5, -10), (6, 2), (7, -10), (8, 2), (9, -10), (10, 2), (11, -10), (12, 2),
  (13, -10), (14, 2), (15, -10), (16, 2), (17, -10), (18, 2), (19, -10), (20, 2), (21, -10), (22, 2), (23, -10), (24, 2),
  (25, -10), (26, 2), (27, -10), (28, 2), (29, -10), (30, 2), (31, -10), (32, 2), (33, -10), (34, 2), (35, -10), (36, 2);
INSERT IGNORE INTO `RFPreselRadiatedDeltaP1Limits` VALUES
  (1, -10), (2, 2), (3, -10), (4, 2), (5, -10), (6, 2), (7, -10), (8, 2), (9, -10), (10, 2), (11, -10), (12, 2),
  (13, -10), (14, 2), (15, -10), (16, 2), (17, -10), (18, 2), (19, -10), (20, 2), (21, -10), (22, 2), (23, -10), (24, 2),
  (25, -10), (26, 2), (27, -10), (28, 2), (29, -10), (30, 2), (31, -10), (32, 2), (33, -10), (34, 2), (35, -10), (36, 2);
INSERT IGNORE INTO `RFPreselRadiatedDeltaP0` VALUES (0, 25), (1, 0),
  (25, 0), (26, 0), (27, 0), (28, 0), (29, 0), (30, 0), (31, 0), (32, 0), (33, 0),
  (34, 0), (35, 0), (36, 0), (37, 0), (38, 0), (39, 0), (40, 0), (41, 0), (42, 0);
INSERT IGNORE INTO `RFPreselRadiatedDeltaP1` VALUES (0, 25), (1, 0),
  (25, 0), (26, 0), (27, 0), (28, 0), (29, 0), (30, 0), (31, 0), (32, 0), (33, 0),
  (34, 0), (35, 0), (36, 0), (37, 0), (38, 0), (39, 0), (40, 0), (41, 0), (42, 0);
INSERT IGNORE INTO `SystemTemperature` VALUES (1, 25);
