-- Sample rows of the SQL stand-in, catalog SW_ROBOTOOLS (schema and string formats:
-- db/SW_ROBOTOOLS.sql). Two tests per family; each passes on the robot stand-in:
-- * Drive test (RS 1, RC 3): user message (passes on Ok), drive BIT (waits for the result,
--   passes with no error bits), telemetry check that the software release id (1..65535) and
--   test id (1..255) are set (they read 0 from a short telemetry reply).
-- * Battery test (RS 2, RC 4): battery BIT with input 1 set to 4 (a simulated fault: error bit 2),
--   which the error map '0,1:2,2;2:2' sends to command 2, the same BIT with input 1 set to 0,
--   then a telemetry check that the software test id is set (1..255).
-- Telemetry slots: RS release id 8, test id 86; RC release id 5, test id 73.

INSERT INTO [Test Types] ([Test ID], [Test Name], [Robot Type], [Robot Configuration], [Software Release ID], [Software Test ID],
    [Mainboard ID], [API version ID], [Button Text], [Button Image Path], [Show In Tests], [Show In Calibrations],
    [Show In Bit Tests], [Show In Bit Calibration], [Test Image Path], [Test Message]) VALUES
    (1, 'RS drive test', 1, '1', 5, 1, 3, 1, 'Drive test', NULL, 1, 0, 0, 0, NULL, 'Runs the drive BIT and checks the software version that the robot reports.'),
    (2, 'RS battery test', 1, '1', 5, 1, 3, 1, 'Battery test', NULL, 1, 0, 0, 0, NULL, 'Runs the battery BIT with a simulated charging fault, then again without it, and checks the software test id.'),
    (3, 'RC drive test', 2, '1', 6, 2, 3, 1, 'Drive test', NULL, 1, 0, 0, 0, NULL, 'Runs the drive BIT and checks the software version that the robot reports.'),
    (4, 'RC battery test', 2, '1', 6, 2, 3, 1, 'Battery test', NULL, 1, 0, 0, 0, NULL, 'Runs the battery BIT with a simulated charging fault, then again without it, and checks the software test id.');

INSERT INTO [Test Commands] ([Test ID], [Command Id], [Command Function Id], [Command Name], [Api Message Id], [Api Test ID],
    [Api Test Type], [Wait For Result], [Parameters To Change], [User Message], [Pass Next Command], [Fail Next Command],
    [Pass User Message], [Fail User Message], [Ok Button Text], [Cancel Button Text], [Internal Command ID], [Internal Test ID],
    [Max Communication Retry], [Delay]) VALUES
    (1, 1, 1, 'Prepare', NULL, NULL, NULL, 0, '', 'Lift the robot so that the wheels turn freely.\nPress Ok to start the drive test.', 2, '-1', NULL, 'The drive test was cancelled.', 'Ok', 'Cancel', 0, 0, 1, 0),
    (1, 2, 3, 'Drive BIT', 3, 6, 1, 1, '', NULL, 3, '-1', NULL, 'The drive test failed.', 'Ok', 'None', 0, 0, 1, 0),
    (1, 3, 3, 'Software version', 2, NULL, NULL, 0, '', NULL, -1, '-1', 'The drive test passed.', 'The robot reports no software version.', 'Ok', 'None', 0, 0, 1, 0),
    (2, 1, 3, 'Battery BIT, simulated charging fault', 3, 16, 1, 1, '0:4', NULL, 3, '0,1:2,2;2:2', NULL, NULL, 'Ok', 'None', 0, 0, 1, 0),
    (2, 2, 3, 'Battery BIT', 3, 16, 1, 1, '0:0', NULL, 3, '-1', NULL, 'The battery test failed.', 'Ok', 'None', 0, 0, 1, 0),
    (2, 3, 3, 'Software test id', 2, NULL, NULL, 0, '', NULL, -1, '-1', 'The battery test passed.', 'The robot reports no software test id.', 'Ok', 'None', 0, 0, 1, 0),
    (3, 1, 1, 'Prepare', NULL, NULL, NULL, 0, '', 'Lift the robot so that the wheels turn freely.\nPress Ok to start the drive test.', 2, '-1', NULL, 'The drive test was cancelled.', 'Ok', 'Cancel', 0, 0, 1, 0),
    (3, 2, 3, 'Drive BIT', 3, 5, 1, 1, '', NULL, 3, '-1', NULL, 'The drive test failed.', 'Ok', 'None', 0, 0, 1, 0),
    (3, 3, 3, 'Software version', 2, NULL, NULL, 0, '', NULL, -1, '-1', 'The drive test passed.', 'The robot reports no software version.', 'Ok', 'None', 0, 0, 1, 0),
    (4, 1, 3, 'Battery BIT, simulated charging fault', 3, 13, 1, 1, '0:4', NULL, 3, '0,1:2,2;2:2', NULL, NULL, 'Ok', 'None', 0, 0, 1, 0),
    (4, 2, 3, 'Battery BIT', 3, 13, 1, 1, '0:0', NULL, 3, '-1', NULL, 'The battery test failed.', 'Ok', 'None', 0, 0, 1, 0),
    (4, 3, 3, 'Software test id', 2, NULL, NULL, 0, '', NULL, -1, '-1', 'The battery test passed.', 'The robot reports no software test id.', 'Ok', 'None', 0, 0, 1, 0);

INSERT INTO [Test Results] ([Test Id], [Command Id], [Result Name], [Result Index], [Min Expected Value], [Max Expected Value],
    [Analize Function], [Sampling Time], [Sampling Number], [Sampling Delay], [Sampling Timeout], [Required Value Min],
    [Required Value Max]) VALUES
    (1, 1, 'User confirmed', 0, NULL, NULL, 0, 0, 1, 0, 0, NULL, NULL),
    (1, 2, 'BIT errors', 0, 0, 0, 0, 0, 1, 0, 0, NULL, NULL),
    (1, 3, 'Software release id', 8, 1, 65535, 0, 0, 1, 100, 2000, 1, 65535),
    (1, 3, 'Software test id', 86, 1, 255, 0, 0, 1, 0, 0, NULL, NULL),
    (2, 1, 'BIT errors', 0, 0, 0, 0, 0, 1, 0, 0, NULL, NULL),
    (2, 2, 'BIT errors', 0, 0, 0, 0, 0, 1, 0, 0, NULL, NULL),
    (2, 3, 'Software test id', 86, 1, 255, 0, 0, 1, 100, 2000, 1, 255),
    (3, 1, 'User confirmed', 0, NULL, NULL, 0, 0, 1, 0, 0, NULL, NULL),
    (3, 2, 'BIT errors', 0, 0, 0, 0, 0, 1, 0, 0, NULL, NULL),
    (3, 3, 'Software release id', 5, 1, 65535, 0, 0, 1, 100, 2000, 1, 65535),
    (3, 3, 'Software test id', 73, 1, 255, 0, 0, 1, 0, 0, NULL, NULL),
    (4, 1, 'BIT errors', 0, 0, 0, 0, 0, 1, 0, 0, NULL, NULL),
    (4, 2, 'BIT errors', 0, 0, 0, 0, 0, 1, 0, 0, NULL, NULL),
    (4, 3, 'Software test id', 73, 1, 255, 0, 0, 1, 100, 2000, 1, 255);

-- Debug data rows: '100 <Debug Type> <Debug Row Number> v1 v2 ...' or '200 <x> v1 v2'.
INSERT INTO [Debug Parameters] ([product family id], [Debug Type], [Row Prefix], [Debug Row Number], [Debug Row Param Count],
    [Debug String], [Debug Group Name], [Param 1], [Param 2], [Param 3]) VALUES
    (1, 1, '100', 1, 3, 'Wire signals', 'Wire', 'Wire signal left', 'Wire signal right', 'Wire state'),
    (1, 2, '100', 1, 3, 'Battery and charge', 'Battery and charge', 'Battery voltage [mV]', 'Charge current [mA]', 'Battery temperature [C]'),
    (1, 4, '200', 0, 2, 'Wheel speeds', 'Drive', 'Left wheel speed', 'Right wheel speed', NULL),
    (2, 1, '100', 1, 3, 'Wire signals', 'Wire', 'Wire signal left', 'Wire signal right', 'Wire state'),
    (2, 2, '100', 1, 3, 'Battery and charge', 'Battery and charge', 'Battery voltage [mV]', 'Charge current [mA]', 'Battery temperature [C]'),
    (2, 4, '200', 0, 2, 'Wheel speeds', 'Drive', 'Left wheel speed', 'Right wheel speed', NULL);
