CREATE TABLE tblAuthor (Author_ID INTEGER PRIMARY KEY, Username TEXT, Real_name TEXT, Author_email TEXT, Show_email BOOLEAN, Homepage TEXT, Location TEXT, MSN TEXT, Yahoo TEXT, ICQ TEXT, AIM TEXT, Occupation TEXT, Interests TEXT, DOB DATETIME, Signature TEXT, Join_date DATETIME, Last_visit DATETIME, Time_offset_hours INTEGER);
CREATE TABLE tblCategory (Cat_ID INTEGER PRIMARY KEY, Cat_name TEXT);
CREATE TABLE tblForum (Forum_ID INTEGER PRIMARY KEY, Cat_ID INTEGER, Forum_name TEXT, Forum_description TEXT);
CREATE TABLE tblTopic (Topic_ID INTEGER PRIMARY KEY, Forum_ID INTEGER, Subject TEXT);
CREATE TABLE tblThread (Thread_ID INTEGER PRIMARY KEY, Topic_ID INTEGER, Author_ID INTEGER, Message TEXT, Message_date DATETIME);
