-- (Re)creates the players database: sqlite3 db/PlayersDB.db < db/PlayersDB.sql
DROP TABLE IF EXISTS PlayerScoreCard;
CREATE TABLE PlayerScoreCard (
    PlayerID INTEGER PRIMARY KEY,
    PlayerName TEXT,
    PlayerScore INTEGER,
    DatePlayed TEXT
);
