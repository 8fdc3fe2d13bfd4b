-- The exam database: the tables and columns the program reads, and a sample exam with one
-- question of every type. The build makes Exam.mdb from it. Yes/no columns are YESNO, which
-- Mono.Data.Sqlite reads back as Boolean.
CREATE TABLE Questions (QID INTEGER, QName TEXT, QType TEXT, QDesc TEXT DEFAULT '', QPicture TEXT DEFAULT '');
CREATE TABLE QuestIds ([Index] INTEGER, QId INTEGER, Bookmarked YESNO DEFAULT 0, Attempted YESNO DEFAULT 0, Incorrect YESNO DEFAULT 0);
CREATE TABLE Answers (QId INTEGER, [Index] INTEGER, CorrectAns YESNO, Answer TEXT);
CREATE TABLE AnsIds (Qid INTEGER, AnsId INTEGER, AnsSel YESNO DEFAULT 0);
CREATE TABLE dragdroptype (QID INTEGER, AnsSrNo INTEGER, Answer TEXT, AnsCtlVisible YESNO, AnsRnd INTEGER, AnsSel INTEGER DEFAULT 0, Dispcoranssrno INTEGER);
CREATE TABLE DragNDrop (Qid INTEGER, AnsSrno INTEGER, Question TEXT, Answer TEXT, Ansctlvisible YESNO, AnsSel INTEGER DEFAULT 0, Dispcoranssrno INTEGER);
CREATE TABLE BookMark_lmode (QId INTEGER);
CREATE TABLE Testlet_ScsubQus (Qid INTEGER, SubQname TEXT, SubQtype TEXT, SubQid INTEGER);
CREATE TABLE Testlet_ScAns (Qid INTEGER, SubQid INTEGER, Answer TEXT, CorrectAns YESNO, AnsSel YESNO DEFAULT 0);
CREATE TABLE Simlet_SubQus (Qid INTEGER, SubQid INTEGER, SubQname TEXT, SQtype TEXT);
CREATE TABLE Simlet_Ans (Qid INTEGER, SubQid INTEGER, Answer TEXT, CorrectAns YESNO, AnsSel YESNO DEFAULT 0);
CREATE TABLE tblhtmlfilepath (Qid INTEGER, FilePath TEXT);
CREATE TABLE UserNotes (QId INTEGER, Notes TEXT);

INSERT INTO Questions (QID, QName, QType) VALUES
 (1, 'Which layer of the OSI model routes packets between networks?', 'S'),
 (2, 'Which two protocols work at the transport layer? (Choose two.)', 'M'),
 (4, 'Answer the questions in the simlet.', 'SML'),
 (5, 'Drag the port of each protocol to its place.' || char(13) || char(10) || 'HTTP listens on port ***************' || char(13) || char(10) || 'DNS listens on port ***************', 'DT'),
 (6, 'Write down the steps a switch takes to forward a frame.', 'DT1'),
 (7, 'Match each device to the layer it works at.', 'DT2'),
 (8, 'Put the lowest three OSI layers in order, from the bottom.', 'DT3'),
 (9, 'Use the simulator to give the router the host name R1.', 'SIM'),
 (10, 'Use the simulator to find which interface of the router is down.', 'SIM1');
INSERT INTO Questions VALUES
 (3, 'Answer the questions about the case study.', 'TL', 'Case study: a company joins its two offices by a leased line.', 'testlet3.jpg');
INSERT INTO QuestIds ([Index], QId) VALUES (1, 1), (2, 2), (3, 3), (4, 4), (5, 5), (6, 6), (7, 7), (8, 8), (9, 9), (10, 10);

INSERT INTO Answers VALUES
 (1, 1, 0, 'Physical'), (1, 2, 0, 'Data Link'), (1, 3, 1, 'Network'), (1, 4, 0, 'Transport'),
 (2, 1, 1, 'TCP'), (2, 2, 0, 'IP'), (2, 3, 1, 'UDP'), (2, 4, 0, 'ARP');
INSERT INTO AnsIds (Qid, AnsId) VALUES (1, 2), (1, 4), (1, 3), (1, 1), (2, 1), (2, 2), (2, 3), (2, 4);

INSERT INTO Testlet_ScsubQus VALUES
 (3, 'Which device joins the two offices?', 'S', 1),
 (3, 'Which two services belong at the head office? (Choose two.)', 'M', 2);
INSERT INTO Testlet_ScAns (Qid, SubQid, Answer, CorrectAns) VALUES
 (3, 1, 'A router', 1), (3, 1, 'A hub', 0), (3, 1, 'A repeater', 0),
 (3, 2, 'DHCP', 1), (3, 2, 'DNS', 1), (3, 2, 'Telnet', 0);

INSERT INTO Simlet_SubQus VALUES
 (4, 1, 'Which command shows the state of every interface?', 'S'),
 (4, 2, 'Which two commands save the running configuration? (Choose two.)', 'M');
INSERT INTO Simlet_Ans (Qid, SubQid, Answer, CorrectAns) VALUES
 (4, 1, 'show ip interface brief', 1), (4, 1, 'show clock', 0),
 (4, 2, 'copy running-config startup-config', 1), (4, 2, 'write memory', 1), (4, 2, 'reload', 0);

-- Row k's Dispcoranssrno is the AnsSrNo of the right tile for slot k; 0 on the other rows.
-- A text ending in a colon is a caption, not a tile.
INSERT INTO dragdroptype (QID, AnsSrNo, Answer, AnsCtlVisible, Dispcoranssrno) VALUES
 (5, 1, '80', 1, 1), (5, 2, '53', 1, 2), (5, 3, '25', 1, 0), (5, 4, 'Ports:', 1, 0);

-- Row k's Dispcoranssrno is the AnsSrno of the answer that belongs to its question.
INSERT INTO DragNDrop (Qid, AnsSrno, Question, Answer, Ansctlvisible, Dispcoranssrno) VALUES
 (7, 1, 'Hub', 'Network', 1, 2), (7, 2, 'Switch', 'Physical', 1, 3), (7, 3, 'Router', 'Data Link', 1, 1), (7, 4, '', 'Transport', 1, 0),
 (8, 1, 'First', 'Physical', 1, 1), (8, 2, 'Second', 'Data Link', 1, 2), (8, 3, 'Third', 'Network', 1, 3);

INSERT INTO tblhtmlfilepath VALUES (1, 'expln1.htm'), (2, 'expln2.htm');
