-- (Re)creates the questions database: sqlite3 db/QuestionsDB.db < db/QuestionsDB.sql
DROP TABLE IF EXISTS Questions;
CREATE TABLE Questions (
    QuestionID INTEGER PRIMARY KEY,
    Question TEXT,
    AnswerOne TEXT,
    AnswerTwo TEXT,
    AnswerThree TEXT,
    AnswerFour TEXT,
    CorrectAnswer TEXT,
    SupportingVerse TEXT,
    MarkAsAnswered INTEGER -- 0 = still available, 1 = answered
);

INSERT INTO Questions VALUES (1, 'Who built the ark?', 'Moses', 'Noah', 'Abraham', 'David', 'Noah', 'Genesis 6:14', 0);
INSERT INTO Questions VALUES (2, 'For how many days and nights did it rain in the flood?', 'Seven', 'Twelve', 'Forty', 'One hundred', 'Forty', 'Genesis 7:12', 0);
INSERT INTO Questions VALUES (3, 'Who was swallowed by a great fish?', 'Jonah', 'Peter', 'Elijah', 'Daniel', 'Jonah', 'Jonah 1:17', 0);
INSERT INTO Questions VALUES (4, 'In which town was Jesus born?', 'Nazareth', 'Jerusalem', 'Capernaum', 'Bethlehem', 'Bethlehem', 'Matthew 2:1', 0);
INSERT INTO Questions VALUES (5, 'Who killed Goliath?', 'Saul', 'Samson', 'David', 'Jonathan', 'David', '1 Samuel 17:50', 0);

DROP TABLE IF EXISTS DidYouKnow;
CREATE TABLE DidYouKnow (
    TextID INTEGER PRIMARY KEY,
    Encouragement TEXT
);

INSERT INTO DidYouKnow VALUES (1, 'Did you know? The Bible holds 66 books. Keep reading!');
INSERT INTO DidYouKnow VALUES (2, 'Did you know? The shortest verse in the Bible is John 11:35, "Jesus wept."');
INSERT INTO DidYouKnow VALUES (3, 'Did you know? Psalms is the longest book of the Bible. Well played!');
