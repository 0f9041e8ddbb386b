-- Sample rows of the SQL stand-in, catalog SW_ROBOT_BIT_TESTS (schema: db/SW_ROBOT_BIT_TESTS.sql).
-- BIT ids (BitNormalNumber): RS test_drive 6, test_battery 16; RC test_drive 5, test_battery 13.
-- The robot stand-in reports as BIT errors the first input value it is sent, so input 1
-- ('Inject error bits', default 0) decides pass (0) or fail (its set bits are the error bits).

INSERT INTO [Test Input Param] ([Product Family ID], [Test ID], [Test Name], [Software Release ID], [Software Test ID], [Mainboard ID], [API version ID],
    [Input Param 1 Name], [Input Param 1 Value], [Input Param 2 Name], [Input Param 2 Value], [Input Param 3 Name], [Input Param 3 Value]) VALUES
    (1, 6, 'test_drive', 5, 1, 3, 1, 'Inject error bits', 0, 'Drive time [s]', 5, 'Drive speed [%]', 60),
    (1, 16, 'test_battery', 5, 1, 3, 1, 'Inject error bits', 0, 'Load current [mA]', 500, NULL, NULL),
    (2, 5, 'test_drive', 6, 2, 3, 1, 'Inject error bits', 0, 'Drive time [s]', 5, 'Drive speed [%]', 60),
    (2, 13, 'test_battery', 6, 2, 3, 1, 'Inject error bits', 0, 'Load current [mA]', 500, NULL, NULL);

INSERT INTO [Output Param Name] ([Product Family ID], [Test ID], [Test Name],
    [Output Param 1 Name], [Output Param 2 Name], [Output Param 3 Name]) VALUES
    (1, 6, 'test_drive', 'Left motor current [mA]', 'Right motor current [mA]', NULL),
    (1, 16, 'test_battery', 'Battery voltage [mV]', 'Battery current [mA]', 'Battery temperature [C]'),
    (2, 5, 'test_drive', 'Left motor current [mA]', 'Right motor current [mA]', NULL),
    (2, 13, 'test_battery', 'Battery voltage [mV]', 'Battery current [mA]', 'Battery temperature [C]');

INSERT INTO [Tests Error Messages] ([Product Family ID], [Test ID], [Error Bit Number], [Message]) VALUES
    (1, 6, 0, 'Left drive motor current out of range'),
    (1, 6, 1, 'Right drive motor current out of range'),
    (1, 6, 2, 'Drive motor overheat'),
    (1, 16, 0, 'Battery voltage low'),
    (1, 16, 1, 'Battery temperature out of range'),
    (1, 16, 2, 'Charging circuit fault'),
    (2, 5, 0, 'Left drive motor current out of range'),
    (2, 5, 1, 'Right drive motor current out of range'),
    (2, 5, 2, 'Drive motor overheat'),
    (2, 13, 0, 'Battery voltage low'),
    (2, 13, 1, 'Battery temperature out of range'),
    (2, 13, 2, 'Charging circuit fault');
