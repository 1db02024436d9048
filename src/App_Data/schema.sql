-- The site's database (SQLite in place of SQL Server): the documents and the lookup log.
create table LBSINVN (
    PTN text primary key, LSamePartySurname text, DocStatus text, CreateBy text,
    edParty text, partyConsigneeName text, partyIssuingDraft text, partyReminding text, partyIssuingPTN text,
    txtAPId text, tbF15_4 text, txtF15_2 text, txtF12_8 text, tbF13tonnage text, tbF25_4 text, tbF26_4 text,
    DDExportDocType text, DDLPickUpAt text, DDLDeliveryAt text
);
create table TextBoxLog (
    Form text, Type text, UCID text, Value text, Module text, LogTime text default current_timestamp
);
