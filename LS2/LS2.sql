-- The scales the device dialog lists (Pub.RefreshDevice). mode: 0 Ethernet, 1 serial; State 2 shows Online.
CREATE TABLE IF NOT EXISTS MachineManger (
    machineid INTEGER PRIMARY KEY,
    host TEXT NOT NULL DEFAULT '',
    port INTEGER NOT NULL DEFAULT 5002,
    baudrate INTEGER NOT NULL DEFAULT 115200,
    comname TEXT NOT NULL DEFAULT '',
    mode INTEGER NOT NULL DEFAULT 0,
    Nickname TEXT NOT NULL DEFAULT '',
    DeviceID TEXT NOT NULL DEFAULT '',
    State INTEGER NOT NULL DEFAULT 0
);
