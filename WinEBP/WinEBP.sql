-- The database that SyriLio.Core.DB reads and writes; the build makes WinEBP.db from it.
CREATE TABLE Formula (Type TEXT NOT NULL, LongName TEXT NOT NULL, ShortName TEXT NOT NULL, Intervals TEXT NOT NULL);
CREATE TABLE Score (ID INTEGER PRIMARY KEY AUTOINCREMENT, Type TEXT, Area TEXT, CorrectAnswer TEXT);
CREATE TABLE Attempt (ScoreID INTEGER REFERENCES Score (ID), Answer TEXT, EnteredOn TEXT);
CREATE TABLE Query (ID INTEGER PRIMARY KEY, Name TEXT, Sql TEXT, XAxis TEXT, YAxis TEXT, Area TEXT);
CREATE TABLE Config (Key TEXT PRIMARY KEY, Value TEXT);

INSERT INTO Formula VALUES ('Chord', 'Major', 'maj', '0 4 7');
INSERT INTO Formula VALUES ('Chord', 'Minor', 'm', '0 3 7');
INSERT INTO Formula VALUES ('Chord', 'Diminished', 'dim', '0 3 6');
INSERT INTO Formula VALUES ('Chord', 'Augmented', 'aug', '0 4 8');
INSERT INTO Formula VALUES ('Chord', 'Suspended 4th', 'sus4', '0 5 7');
INSERT INTO Formula VALUES ('Chord', 'Dominant 7th', '7', '0 4 7 10');
INSERT INTO Formula VALUES ('Chord', 'Major 7th', 'maj7', '0 4 7 11');
INSERT INTO Formula VALUES ('Chord', 'Minor 7th', 'm7', '0 3 7 10');
INSERT INTO Formula VALUES ('Chord', 'Half Diminished 7th', 'm7b5', '0 3 6 10');
INSERT INTO Formula VALUES ('Chord', 'Diminished 7th', 'dim7', '0 3 6 9');

INSERT INTO Formula VALUES ('Scale', 'Major', 'maj', '0 2 4 5 7 9 11 12');
INSERT INTO Formula VALUES ('Scale', 'Natural Minor', 'min', '0 2 3 5 7 8 10 12');
INSERT INTO Formula VALUES ('Scale', 'Harmonic Minor', 'hmin', '0 2 3 5 7 8 11 12');
INSERT INTO Formula VALUES ('Scale', 'Melodic Minor', 'mmin', '0 2 3 5 7 9 11 12');
INSERT INTO Formula VALUES ('Scale', 'Major Pentatonic', 'pent', '0 2 4 7 9 12');
INSERT INTO Formula VALUES ('Scale', 'Minor Pentatonic', 'mpent', '0 3 5 7 10 12');
INSERT INTO Formula VALUES ('Scale', 'Dorian', 'dor', '0 2 3 5 7 9 10 12');
INSERT INTO Formula VALUES ('Scale', 'Mixolydian', 'mix', '0 2 4 5 7 9 10 12');

-- One statistics query an area: each stored question's ID and the wrong attempts it took.
INSERT INTO Query VALUES (1, 'Wrong attempts per interval question', 'SELECT s.ID, COUNT(a.ScoreID) FROM Score s LEFT JOIN Attempt a ON a.ScoreID = s.ID WHERE s.Area = ''Interval'' GROUP BY s.ID ORDER BY s.ID', 'SELECT ''Question'' AS Name, ''ID'' AS Value, '''' AS AltValue', 'SELECT ''Wrong attempts'' AS Name, ''Count'' AS Value, '''' AS AltValue', 'Interval');
INSERT INTO Query VALUES (2, 'Wrong attempts per chord question', 'SELECT s.ID, COUNT(a.ScoreID) FROM Score s LEFT JOIN Attempt a ON a.ScoreID = s.ID WHERE s.Area = ''Chord'' GROUP BY s.ID ORDER BY s.ID', 'SELECT ''Question'' AS Name, ''ID'' AS Value, '''' AS AltValue', 'SELECT ''Wrong attempts'' AS Name, ''Count'' AS Value, '''' AS AltValue', 'Chord');
INSERT INTO Query VALUES (3, 'Wrong attempts per scale question', 'SELECT s.ID, COUNT(a.ScoreID) FROM Score s LEFT JOIN Attempt a ON a.ScoreID = s.ID WHERE s.Area = ''Scale'' GROUP BY s.ID ORDER BY s.ID', 'SELECT ''Question'' AS Name, ''ID'' AS Value, '''' AS AltValue', 'SELECT ''Wrong attempts'' AS Name, ''Count'' AS Value, '''' AS AltValue', 'Scale');
