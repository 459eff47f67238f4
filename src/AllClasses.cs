using System.Collections.Generic;

// 대기실 유저 전체를 다루는 구조체
public class stROOMLIST_USER
{
    // 유저정보(ID)
    public string szID;
    // 유저정보(성별)
    public int nSEX;
    // 유저정보(포토정보)
    public stPHOTO_INFO stPHOTO;

    // 대기실 유저 전체를 다루는 생성자
    public stROOMLIST_USER()
    {
        // 유저정보(ID)
        szID = string.Empty;
        // 유저정보(성별)
        nSEX = 0;
        // 유저정보(포토정보)
        stPHOTO = new stPHOTO_INFO();
    }

    // 대기실 유저 전체를 다루는 소멸자
    ~stROOMLIST_USER()
    {
    }

    // 대기실 유저 전체를 다루는 패킷 읽기
    public void set(ByteBuffer[] bBuffer)
    {
        // 유저정보(ID)
        szID = PKMAKER.get_String(bBuffer);
        // 유저정보(성별)
        nSEX = PKMAKER.get_Byte(bBuffer);
        // 유저정보(포토정보)
        stPHOTO.set(bBuffer);
    }

    // 대기실 유저 전체를 다루는 패킷 쓰기
    public void get(ByteBuffer bBuffer)
    {
        // 유저정보(ID)
        PKMAKER.make_String(bBuffer, szID);
        // 유저정보(성별)
        PKMAKER.make_Byte(bBuffer, nSEX);
        // 유저정보(포토정보)
        stPHOTO.get(bBuffer);
    }

    // 초기화에 사용 (변수 초기화) 
    public void clear()
    {
        // 유저정보(ID)
        szID = string.Empty;
        // 유저정보(성별)
        nSEX = 0;
        // 유저정보(포토정보)
        stPHOTO.clear();
    }
}

// 게임방 정보를 다루는 구조체
public class stGAMEROOMINFOEXT
{
    // 게임방정보(방번호)
    public int nNO;
    // 게임방정보(방이름)
    public string szNAME;
    // 게임방정보(비밀번호)
    public string szPWD;
    // 게임방정보(현재인원)
    public int nCURCNT;
    // 게임방정보(최대인원)
    public int nMAXCNT;
    // 게임방정보(오픈유무)
    public int nOPEN;
    // 대기실 유저 전체를 다루는 구조체
    public List<stROOMLIST_USER> lUSERS;
    // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
    public int nRULE1;
    // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
    public int nRULE2;
    // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
    public int nRULE3;
    // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
    public int nRULE4;
    // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
    public int nRULE5;
    // 게임방정보 - 최소입장 머니(상)
    public int nMIN_LIMIT_HI;
    // 게임방정보 - 최소입장 머니(하)
    public int nMIN_LIMIT_LO;
    // 게임방정보 - 최대입장 머니(상)
    public int nMAX_LIMIT_HI;
    // 게임방정보 - 최대입장 머니(하)
    public int nMAX_LIMIT_LO;
    // 게임방정보(판머니)
    public int nHIPANMONEY;
    // 게임방정보(판머니)
    public int nLOPANMONEY;
    // 게임방정보(현재 관전인원)
    public int nCURVIEWPEOPLE;
    // 게임방정보(최대 관전인원)
    public int nMAXVIEWPEOPLE;
    // 게임방정보(킥해제머니)
    public int nJHMONEY;
    // 게임방정보(킥해제머니)
    public int nJLMONEY;
    // 게임방정보(아이피차단;1:아이피차단,0:비차단)
    public int nIPBLOCK;
    // 게임방정보(Blind금 상)
    public int nBLIND_H;
    // 게임방정보(Blind금 하)
    public int nBLIND_L;
    // 게임방정보(최소 바인금액 상)
    public int nBUYIN_MIN_H;
    // 게임방정보(최소 바인금액 하)
    public int nBUYIN_MIN_L;
    // 게임방정보(최대 바인금액 상)
    public int nBUYIN_MAX_H;
    // 게임방정보(최대 바인금액 하)
    public int nBUYIN_MAX_L;
    // 게임방정보(확장필드값0)
    public int nEXT_VALUE1;
    // 게임방정보(확장필드값1)
    public int nEXT_VALUE2;
    // 게임방정보(확장필드값2)
    public int nEXT_VALUE3;
    // 게임방정보(확장필드값3)
    public int nEXT_VALUE4;
    // 게임방정보(확장필드값4)
    public int nEXT_VALUE5;

    // 게임방 정보를 다루는 생성자
    public stGAMEROOMINFOEXT()
    {
        // 게임방정보(방번호)
        nNO = 0;
        // 게임방정보(방이름)
        szNAME = string.Empty;
        // 게임방정보(비밀번호)
        szPWD = string.Empty;
        // 게임방정보(현재인원)
        nCURCNT = 0;
        // 게임방정보(최대인원)
        nMAXCNT = 0;
        // 게임방정보(오픈유무)
        nOPEN = 0;
        // 대기실 유저 전체를 다루는 구조체
        lUSERS = new List<stROOMLIST_USER>();
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE1= 0;
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE2 = 0;
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE3 = 0;
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE4 = 0;
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE5 = 0;
        // 게임방정보 - 최소입장 머니(상)
        nMIN_LIMIT_HI = 0;
        // 게임방정보 - 최소입장 머니(하)
        nMIN_LIMIT_LO = 0;
        // 게임방정보 - 최대입장 머니(상)
        nMAX_LIMIT_HI = 0;
        // 게임방정보 - 최대입장 머니(하)
        nMAX_LIMIT_LO = 0;
        // 게임방정보(판머니)
        nHIPANMONEY = 0;
        // 게임방정보(판머니)
        nLOPANMONEY = 0;
        // 게임방정보(현재 관전인원)
        nCURVIEWPEOPLE = 0;
        // 게임방정보(최대 관전인원)
        nMAXVIEWPEOPLE = 0;
        // 게임방정보(킥해제머니)
        nJHMONEY = 0;
        // 게임방정보(킥해제머니)
        nJLMONEY = 0;
        // 게임방정보(아이피차단;1:아이피차단,0:비차단)
        nIPBLOCK = 0;
        // 게임방정보(Blind금 상)
        nBLIND_H = 0;
        // 게임방정보(Blind금 하)
        nBLIND_L = 0;
        // 게임방정보(최소 바인금액 상)
        nBUYIN_MIN_H = 0;
        // 게임방정보(최소 바인금액 하)
        nBUYIN_MIN_L = 0;
        // 게임방정보(최대 바인금액 상)
        nBUYIN_MAX_H = 0;
        // 게임방정보(최대 바인금액 하)
        nBUYIN_MAX_L = 0;
        // 게임방정보(확장필드값0)
        nEXT_VALUE1 = 0;
        // 게임방정보(확장필드값1)
        nEXT_VALUE2 = 0;
        // 게임방정보(확장필드값2)
        nEXT_VALUE3 = 0;
        // 게임방정보(확장필드값3)
        nEXT_VALUE4 = 0;
        // 게임방정보(확장필드값4)
        nEXT_VALUE5 = 0;
    }

    // 게임방 정보를 다루는 소멸자
    ~stGAMEROOMINFOEXT()
    {
    }

    // 게임방 정보를 다루는 패킷 읽기
    public void set(ByteBuffer[] bBuffer)
    {
        // 게임방정보(방번호)
        nNO = PKMAKER.get_Long(bBuffer);
        // 게임방정보(방이름)
        szNAME = PKMAKER.get_String(bBuffer);
        // 게임방정보(비밀번호)
        szPWD = PKMAKER.get_String(bBuffer);
        // 게임방정보(현재인원)
        nCURCNT = PKMAKER.get_Byte(bBuffer);
        // 게임방정보(최대인원)
        nMAXCNT = PKMAKER.get_Byte(bBuffer);
        // 게임방정보(오픈유무)
        nOPEN = PKMAKER.get_Byte(bBuffer);
        // 대기실 유저 전체를 다루는 구조체
        int nONLOBBYCNT = 0;
        // The user count arrives as a Long ahead of the entries, and the loop trusts it as is. A
        // count of zero or less adds no entries, and each entry must be read fully before the rule
        // bytes that follow.
        nONLOBBYCNT = PKMAKER.get_Long(bBuffer);
        for(int i=0; i < nONLOBBYCNT; i++)
        {
            // set appends to lUSERS without emptying it first, so calling set twice on one object
            // piles up both lists. Call clear before reusing an instance.
            stROOMLIST_USER st = new stROOMLIST_USER();
            // Each entry reads its ID, sex byte and photo data in that order. Those bytes sit
            // inside the room record, so any change to stROOMLIST_USER moves every field read
            // after this loop.
            st.set(bBuffer);
            lUSERS.Add(st);
        }
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE1 = PKMAKER.get_Byte( bBuffer );
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE2 = PKMAKER.get_Byte( bBuffer );
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE3 = PKMAKER.get_Byte( bBuffer );
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE4 = PKMAKER.get_Byte( bBuffer );
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE5 = PKMAKER.get_Byte( bBuffer );
        // 게임방정보 - 최소입장 머니(상)
        nMIN_LIMIT_HI = PKMAKER.get_Long( bBuffer );
        // 게임방정보 - 최소입장 머니(하)
        nMIN_LIMIT_LO = PKMAKER.get_Long( bBuffer );
        // 게임방정보 - 최대입장 머니(상)
        nMAX_LIMIT_HI = PKMAKER.get_Long( bBuffer );
        // 게임방정보 - 최대입장 머니(하)
        nMAX_LIMIT_LO = PKMAKER.get_Long( bBuffer );
        // 게임방정보(판머니)
        nHIPANMONEY = PKMAKER.get_Long( bBuffer );
        // 게임방정보(판머니)
        nLOPANMONEY = PKMAKER.get_Long( bBuffer );
        // 게임방정보(현재 관전인원)
        nCURVIEWPEOPLE = PKMAKER.get_Byte( bBuffer );
        // 게임방정보(최대 관전인원)
        nMAXVIEWPEOPLE = PKMAKER.get_Byte( bBuffer );
        // 게임방정보(킥해제머니)
        nJHMONEY = PKMAKER.get_Long( bBuffer );
        // 게임방정보(킥해제머니)
        nJLMONEY = PKMAKER.get_Long( bBuffer );
        // 게임방정보(아이피차단;1:아이피차단,0:비차단)
        nIPBLOCK = PKMAKER.get_Byte( bBuffer );
        // 게임방정보(Blind금 상)
        nBLIND_H = PKMAKER.get_Long( bBuffer );
        // 게임방정보(Blind금 하)
        nBLIND_L = PKMAKER.get_Long( bBuffer );
        // 게임방정보(최소 바인금액 상)
        nBUYIN_MIN_H = PKMAKER.get_Long( bBuffer );
        // 게임방정보(최소 바인금액 하)
        nBUYIN_MIN_L = PKMAKER.get_Long( bBuffer );
        // 게임방정보(최대 바인금액 상)
        nBUYIN_MAX_H = PKMAKER.get_Long( bBuffer );
        // 게임방정보(최대 바인금액 하)
        nBUYIN_MAX_L = PKMAKER.get_Long( bBuffer );
        // 게임방정보(확장필드값0)
        nEXT_VALUE1 = PKMAKER.get_Long( bBuffer );
        // 게임방정보(확장필드값1)
        nEXT_VALUE2 = PKMAKER.get_Long( bBuffer );
        // 게임방정보(확장필드값2)
        nEXT_VALUE3 = PKMAKER.get_Long( bBuffer );
        // 게임방정보(확장필드값3)
        nEXT_VALUE4 = PKMAKER.get_Long( bBuffer );
        // 게임방정보(확장필드값4)
        nEXT_VALUE5 = PKMAKER.get_Long( bBuffer );
    }

    // 게임방 정보를 다루는 패킷 쓰기
    public void get(ByteBuffer bBuffer)
    {
        // 게임방정보(방번호)
        PKMAKER.make_Long(bBuffer, nNO);
        // 게임방정보(방이름)
        PKMAKER.make_String(bBuffer, szNAME);
        // 게임방정보(비밀번호)
        PKMAKER.make_String(bBuffer, szPWD);
        // 게임방정보(현재인원)
        PKMAKER.make_Byte(bBuffer, nCURCNT);
        // 게임방정보(최대인원)
        PKMAKER.make_Byte(bBuffer, nMAXCNT);
        // 게임방정보(오픈유무)
        PKMAKER.make_Byte(bBuffer, nOPEN);
        // 대기실 유저 전체를 다루는 구조체
        int nGROUPCNT = lUSERS.Count;
        // Writes the list size as the count prefix that set reads back, so the count and the
        // number of entries written always match. Keep the order and field types here identical to
        // set, or the receiver misreads every field from this point on.
        PKMAKER.make_Long(bBuffer, nGROUPCNT);
        // nGROUPCNT was taken before the loop, so the list must not change while this loop runs.
        for (int i = 0; i < nGROUPCNT; i++)
        {
            stROOMLIST_USER st = lUSERS[i];
            st.get(bBuffer);
        }
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        PKMAKER.make_Byte( bBuffer, nRULE1 );
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        PKMAKER.make_Byte( bBuffer, nRULE2 );
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        PKMAKER.make_Byte( bBuffer, nRULE3 );
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        PKMAKER.make_Byte( bBuffer, nRULE4 );
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        PKMAKER.make_Byte( bBuffer, nRULE5 );
        // 게임방정보 - 최소입장 머니(상)
        PKMAKER.make_Long( bBuffer, nMIN_LIMIT_HI );
        // 게임방정보 - 최소입장 머니(하)
        PKMAKER.make_Long( bBuffer, nMIN_LIMIT_LO );
        // 게임방정보 - 최대입장 머니(상)
        PKMAKER.make_Long( bBuffer, nMAX_LIMIT_HI );
        // 게임방정보 - 최대입장 머니(하)
        PKMAKER.make_Long( bBuffer, nMAX_LIMIT_LO );
        // 게임방정보(판머니)
        PKMAKER.make_Long( bBuffer, nHIPANMONEY );
        // 게임방정보(판머니)
        PKMAKER.make_Long( bBuffer, nLOPANMONEY );
        // 게임방정보(현재 관전인원)
        PKMAKER.make_Byte( bBuffer, nCURVIEWPEOPLE );
        // 게임방정보(최대 관전인원)
        PKMAKER.make_Byte( bBuffer, nMAXVIEWPEOPLE );
        // 게임방정보(킥해제머니)
        PKMAKER.make_Long( bBuffer, nJHMONEY );
        // 게임방정보(킥해제머니)
        PKMAKER.make_Long( bBuffer, nJLMONEY );
        // 게임방정보(아이피차단;1:아이피차단,0:비차단)
        PKMAKER.make_Byte( bBuffer, nIPBLOCK );
        // 게임방정보(Blind금 상)
        PKMAKER.make_Long( bBuffer, nBLIND_H );
        // 게임방정보(Blind금 하)
        PKMAKER.make_Long( bBuffer, nBLIND_L );
        // 게임방정보(최소 바인금액 상)
        PKMAKER.make_Long( bBuffer, nBUYIN_MIN_H );
        // 게임방정보(최소 바인금액 하)
        PKMAKER.make_Long( bBuffer, nBUYIN_MIN_L );
        // 게임방정보(최대 바인금액 상)
        PKMAKER.make_Long( bBuffer, nBUYIN_MAX_H );
        // 게임방정보(최대 바인금액 하)
        PKMAKER.make_Long( bBuffer, nBUYIN_MAX_L );
        // 게임방정보(확장필드값0)
        PKMAKER.make_Long( bBuffer, nEXT_VALUE1 );
        // 게임방정보(확장필드값1)
        PKMAKER.make_Long( bBuffer, nEXT_VALUE2 );
        // 게임방정보(확장필드값2)
        PKMAKER.make_Long( bBuffer, nEXT_VALUE3 );
        // 게임방정보(확장필드값3)
        PKMAKER.make_Long( bBuffer, nEXT_VALUE4 );
        // 게임방정보(확장필드값4)
        PKMAKER.make_Long( bBuffer, nEXT_VALUE5 );
    }

    // 초기화에 사용 (변수 초기화) 
    public void clear()
    {
        // 게임방정보(방번호)
        nNO = 0;
        // 게임방정보(방이름)
        szNAME = string.Empty;
        // 게임방정보(비밀번호)
        szPWD = string.Empty;
        // 게임방정보(현재인원)
        nCURCNT = 0;
        // 게임방정보(최대인원)
        nMAXCNT = 0;
        // 게임방정보(오픈유무)
        nOPEN = 0;
        // 대기실 유저 전체를 다루는 구조체
        for (int i = 0; i < lUSERS.Count; i++)
        {
            // Each entry is emptied in place before the list drops it. Any other code still
            // holding one of these entries sees it blanked as well.
            stROOMLIST_USER st = lUSERS[i];
            st.clear();
        }
        // The entries are cleared first and the list is emptied last, so the next set starts from
        // an empty list.
        lUSERS.Clear();
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE1 = 0;
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE2 = 0;
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE3 = 0;
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE4 = 0;
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE5 = 0;
        // 게임방정보 - 최소입장 머니(상)
        nMIN_LIMIT_HI = 0;
        // 게임방정보 - 최소입장 머니(하)
        nMIN_LIMIT_LO = 0;
        // 게임방정보 - 최대입장 머니(상)
        nMAX_LIMIT_HI = 0;
        // 게임방정보 - 최대입장 머니(하)
        nMAX_LIMIT_LO = 0;
        // 게임방정보(판머니)
        nHIPANMONEY = 0;
        // 게임방정보(판머니)
        nLOPANMONEY = 0;
        // 게임방정보(현재 관전인원)
        nCURVIEWPEOPLE = 0;
        // 게임방정보(최대 관전인원)
        nMAXVIEWPEOPLE = 0;
        // 게임방정보(킥해제머니)
        nJHMONEY = 0;
        // 게임방정보(킥해제머니)
        nJLMONEY = 0;
        // 게임방정보(아이피차단;1:아이피차단,0:비차단)
        nIPBLOCK = 0;
        // 게임방정보(Blind금 상)
        nBLIND_H = 0;
        // 게임방정보(Blind금 하)
        nBLIND_L = 0;
        // 게임방정보(최소 바인금액 상)
        nBUYIN_MIN_H = 0;
        // 게임방정보(최소 바인금액 하)
        nBUYIN_MIN_L = 0;
        // 게임방정보(최대 바인금액 상)
        nBUYIN_MAX_H = 0;
        // 게임방정보(최대 바인금액 하)
        nBUYIN_MAX_L = 0;
        // 게임방정보(확장필드값0)
        nEXT_VALUE1 = 0;
        // 게임방정보(확장필드값1)
        nEXT_VALUE2 = 0;
        // 게임방정보(확장필드값2)
        nEXT_VALUE3 = 0;
        // 게임방정보(확장필드값3)
        nEXT_VALUE4 = 0;
        // 게임방정보(확장필드값4)
        nEXT_VALUE5 = 0;
    }
}

/// <summary>
/// Same layout as stROOMLIST_USER with a level byte added after the photo data. The two classes
/// cannot be swapped on the wire.
/// </summary>
public class stCHATLIST_USER
{
    // 유저정보(ID)
    public string szID;
    // 유저정보(성별)
    public int nSEX;
    // 유저정보(포토정보)
    public stPHOTO_INFO stPHOTO;
    // 유저정보(레벨)
    public int nLEVEL;

    public stCHATLIST_USER()
    {
        // 유저정보(ID)
        szID = string.Empty;
        // 유저정보(성별)
        nSEX = 0;
        // 유저정보(포토정보)
        stPHOTO = new stPHOTO_INFO();
        // 유저정보(레벨)
        nLEVEL = 0;
    }
    ~stCHATLIST_USER()
    {
    }
    /// <summary>
    /// The read order is ID, sex, photo, level, matching get. The level byte comes after the
    /// variable-length photo data, so it can only be read once the photo has been read.
    /// </summary>
    public void set(ByteBuffer[] bBuffer)
    {
        // 유저정보(ID)
        szID = PKMAKER.get_String( bBuffer );
        // 유저정보(성별)
        nSEX = PKMAKER.get_Byte( bBuffer );
        // 유저정보(포토정보)
        stPHOTO.set( bBuffer );
        // 유저정보(레벨)
        nLEVEL = PKMAKER.get_Byte( bBuffer );
    }
    /// <summary>
    /// Must write the fields in exactly the order set reads them.
    /// </summary>
    public void get(ByteBuffer bBuffer)
    {
        // 유저정보(ID)
        PKMAKER.make_String( bBuffer, szID );
        // 유저정보(성별)
        PKMAKER.make_Byte( bBuffer, nSEX );
        // 유저정보(포토정보)
        stPHOTO.get( bBuffer );
        // 유저정보(레벨)
        PKMAKER.make_Byte( bBuffer, nLEVEL );
    }
    public void clear()
    {
        // 유저정보(ID)
        szID = string.Empty;
        // 유저정보(성별)
        nSEX = 0;
        // 유저정보(포토정보)
        stPHOTO.clear();
        // 유저정보(레벨)
        nLEVEL = 0;
    }
}

/// <summary>
/// A user seated in a room. The money is carried as two separate Long values, high then low, and
/// both halves must be read and written together in that order.
/// </summary>
public class stUSER_INROOM
{
    // 유저정보(ID)
    public string szID;
    // 유저정보(성별)
    public int nSEX;
    // 유저정보(레벨)
    public int nLEVEL;
    // 유저정보(게임머니)
    public int nMONEY_H;
    // 유저정보(게임머니)
    public int nMONEY_L;

    public stUSER_INROOM()
    {
        // 유저정보(ID)
        szID = string.Empty;
        // 유저정보(성별)
        nSEX = 0;
        // 유저정보(레벨)
        nLEVEL = 0;
        // 유저정보(게임머니)
        nMONEY_H = 0;
        // 유저정보(게임머니)
        nMONEY_L = 0;
    }
    ~stUSER_INROOM()
    {
    }
    /// <summary>
    /// The layout is a string, two bytes, then two Longs. Reordering the money halves swaps their
    /// meaning with no error raised.
    /// </summary>
    public void set(ByteBuffer[] bBuffer)
    {
        // 유저정보(ID)
        szID = PKMAKER.get_String( bBuffer );
        // 유저정보(성별)
        nSEX = PKMAKER.get_Byte( bBuffer );
        // 유저정보(레벨)
        nLEVEL = PKMAKER.get_Byte( bBuffer );
        // 유저정보(게임머니)
        nMONEY_H = PKMAKER.get_Long( bBuffer );
        // 유저정보(게임머니)
        nMONEY_L = PKMAKER.get_Long( bBuffer );
    }
    public void get(ByteBuffer bBuffer)
    {
        // 유저정보(ID)
        PKMAKER.make_String( bBuffer, szID );
        // 유저정보(성별)
        PKMAKER.make_Byte( bBuffer, nSEX );
        // 유저정보(레벨)
        PKMAKER.make_Byte( bBuffer, nLEVEL );
        // 유저정보(게임머니)
        PKMAKER.make_Long( bBuffer, nMONEY_H );
        // 유저정보(게임머니)
        PKMAKER.make_Long( bBuffer, nMONEY_L );
    }
    public void clear()
    {
        // 유저정보(ID)
        szID = string.Empty;
        // 유저정보(성별)
        nSEX = 0;
        // 유저정보(레벨)
        nLEVEL = 0;
        // 유저정보(게임머니)
        nMONEY_H = 0;
        // 유저정보(게임머니)
        nMONEY_L = 0;
    }
}

/// <summary>
/// The room number followed by a count-prefixed list of seated users. A count of zero means the
/// room has no users in this message.
/// </summary>
public class stROOM_DETAIL
{
    // 대기실 방번호
    public int nROOMNO;
    // 대기실 유저(방에들어있는 유저만 : Count 가 0이면 없다)
    public List<stUSER_INROOM> lUSERS;

    public stROOM_DETAIL()
    {
        // 대기실 방번호
        nROOMNO = 0;
        // 대기실 유저(방에들어있는 유저만 : Count 가 0이면 없다)
        lUSERS = new List<stUSER_INROOM>();
    }
    ~stROOM_DETAIL()
    {
    }
    public void set(ByteBuffer[] bBuffer)
    {
        // 대기실 방번호
        nROOMNO = PKMAKER.get_Long( bBuffer );
        // 대기실 유저(방에들어있는 유저만 : Count 가 0이면 없다)
        int nUSERCNT = 0;
        // The count prefix is a Long. Entries are appended to the existing list, so clear a reused
        // instance before calling set.
        nUSERCNT = PKMAKER.get_Long( bBuffer );
        for(int i=0; i < nUSERCNT; i++)
        {
            // Each user gets a fresh object, so entries in the list never share state.
            stUSER_INROOM st = new stUSER_INROOM();
            st.set(bBuffer);
            lUSERS.Add(st);
        }
    }
    public void get(ByteBuffer bBuffer)
    {
        // 대기실 방번호
        PKMAKER.make_Long( bBuffer, nROOMNO );
        // 대기실 유저(방에들어있는 유저만 : Count 가 0이면 없다)
        int nUSERCNT = lUSERS.Count;
        // Writes the list size as the prefix, so the count and the entries always agree.
        PKMAKER.make_Long( bBuffer, nUSERCNT );
        for (int i = 0; i < nUSERCNT; i++)
        {
            stUSER_INROOM st = lUSERS[i];
            st.get(bBuffer);
        }
    }
    public void clear()
    {
        // 대기실 방번호
        nROOMNO = 0;
        // 대기실 유저(방에들어있는 유저만 : Count 가 0이면 없다)
        for (int i = 0; i < lUSERS.Count; i++)
        {
            // Entries are blanked in place before the list is emptied. Other holders of these
            // entries see empty values.
            stUSER_INROOM st = lUSERS[i];
            st.clear();
        }
        lUSERS.Clear();
    }
}

/// <summary>
/// The room fields follow the level byte: the in-room flag as a byte, then the room number as a
/// Long. The field order must match on both sides.
/// </summary>
public class stUSER_TRAIL
{
	// 유저정보(ID)
	public string szID;
    // 유저정보(성별)
    public int nSEX;
    // 유저정보(레벨)
    public int nLEVEL;
    // 방 입장 여부
    public int nISINROOM;
    // 방번호
    public int nROOMNO;
    
    public stUSER_TRAIL()
    {
        // 유저정보(ID)
        szID = string.Empty;
        // 유저정보(성별)
        nSEX = 0;
        // 유저정보(레벨)
        nLEVEL = 0;
        // 방 입장 여부
        nISINROOM = 0;
        // 방번호
        nROOMNO = 0;
    }
    ~stUSER_TRAIL()
    {
    }
    /// <summary>
    /// nROOMNO is read whatever value nISINROOM has, because the field is always present on the
    /// wire.
    /// </summary>
    public void set(ByteBuffer[] bBuffer)
    {
        // 유저정보(ID)
        szID = PKMAKER.get_String( bBuffer );
        // 유저정보(성별)
        nSEX = PKMAKER.get_Byte( bBuffer );
        // 유저정보(레벨)
        nLEVEL = PKMAKER.get_Byte( bBuffer );
        // 방 입장 여부
        nISINROOM = PKMAKER.get_Byte( bBuffer );
        // 방번호
        nROOMNO = PKMAKER.get_Long( bBuffer );
    }
    public void get(ByteBuffer bBuffer)
    {
        // 유저정보(ID)
        PKMAKER.make_String( bBuffer, szID );
        // 유저정보(성별)
        PKMAKER.make_Byte( bBuffer, nSEX );
        // 유저정보(레벨)
        PKMAKER.make_Byte( bBuffer, nLEVEL );
        // 방 입장 여부
        PKMAKER.make_Byte( bBuffer, nISINROOM );
        // 방번호
        PKMAKER.make_Long( bBuffer, nROOMNO );
    }
    public void clear()
    {
        // 유저정보(ID)
        szID = string.Empty;
        // 유저정보(성별)
        nSEX = 0;
        // 유저정보(레벨)
        nLEVEL = 0;
        // 방 입장 여부
        nISINROOM = 0;
        // 방번호
        nROOMNO = 0;
    }
}

#region C2S
/// <summary>
/// A receive message with no body. The buffer is accepted but never read.
/// </summary>
public class R_CONNECTED
{
    /// <summary>
    /// Nothing is consumed from bBuffer, so any bytes the server sends with this packet are left
    /// unread.
    /// </summary>
    public R_CONNECTED(ByteBuffer[] bBuffer)
    {
        // Nothing;
    }
    ~R_CONNECTED()
    {
    }
    public void clear()
    {
        // Nothing;
    }
}

/// <summary>
/// The sign-in request. send writes every field in declaration order, and the server must read them
/// in that same order.
/// </summary>
public class S_CONNECTREQUEST
{
    // 호출인덱스
    public int nIDX;
    // 사용자ID
    public string szID;
    // 사용자비밀번호
    public string szPWD;
    // 채널번호
    public int nCHANNELNO;
    // 초대설정
    public int nINVITESETUP;
    // 전체메시지차단
    public int nALLMESSAGE;
    // 게임메시지차단
    public int nGAMEMESSAGE;
    // 채팅음성번호
    public int nVOICENUM;
    // 접속기기(1:Web, 2:Android, 3:Ios, 4:윈도우, 5:큰손)
    public int nOSTYPE;
    // 버전
    public string szVERSION;
    // Facebook인 경우 : ProvideID(641) -- 641만 입력합니다. (OS타입이 12일 경우 ProvideID로 구분)
    public string szPROVIDEID;
    // Facebook인 경우 : FacebookID FID + 고유번호로 입력합니다.
    public string szFACEBOOKIDNO;

    /// <summary>
    /// Strings start out empty rather than null so that send can write them without a check.
    /// </summary>
    public S_CONNECTREQUEST()
    {
        // 호출인덱스
        nIDX = 0;
        // 사용자ID
        szID = string.Empty;
        // 사용자비밀번호
        szPWD = string.Empty;
        // 채널번호
        nCHANNELNO = 0;
        // 초대설정
        nINVITESETUP = 0;
        // 전체메시지차단
        nALLMESSAGE = 0;
        // 게임메시지차단
        nGAMEMESSAGE = 0;
        // 채팅음성번호
        nVOICENUM = 0;
        // 접속기기(1:Web, 2:Android, 3:Ios, 4:윈도우, 5:큰손)
        nOSTYPE = 0;
        // 버전
        szVERSION = string.Empty;
        // Facebook인 경우 : ProvideID(641) -- 641만 입력합니다. (OS타입이 12일 경우 ProvideID로 구분)
        szPROVIDEID = string.Empty;
        // Facebook인 경우 : FacebookID FID + 고유번호로 입력합니다.
        szFACEBOOKIDNO = string.Empty;
    }
    /// <summary>
    /// Takes the next shared index with a post-increment. The first send uses the current value of
    /// GameSocket.__IDX, and every later send from any message class gets the following one.
    /// </summary>
    public void send()
    {
        // 인덱스 규칙(자동 증가)
        nIDX = GameSocket.__IDX++;

        // 패킷생성
        ByteBuffer bb = new ByteBuffer();

        // 호출인덱스
        PKMAKER.make_Long(bb, nIDX);

        // 사용자ID
        PKMAKER.make_String(bb, szID);

        // 사용자비밀번호
        PKMAKER.make_String(bb, szPWD);

        // 채널번호
        PKMAKER.make_Long(bb, nCHANNELNO);

        // 초대설정
        PKMAKER.make_Byte(bb, nINVITESETUP);

        // 전체메시지차단
        PKMAKER.make_Byte(bb, nALLMESSAGE);

        // 게임메시지차단
        PKMAKER.make_Byte(bb, nGAMEMESSAGE);

        // 채팅음성번호
        PKMAKER.make_Byte(bb, nVOICENUM);

        // 접속기기(1:Web, 2:Android, 3:Ios, 4:윈도우, 5:큰손)
        PKMAKER.make_Byte(bb, nOSTYPE);

        // 버전
        PKMAKER.make_String(bb, szVERSION);

        // Facebook인 경우 : ProvideID(641) -- 641만 입력합니다. (OS타입이 12일 경우 ProvideID로 구분)
        PKMAKER.make_String(bb, szPROVIDEID);

        // Facebook인 경우 : FacebookID FID + 고유번호로 입력합니다.
        PKMAKER.make_String(bb, szFACEBOOKIDNO);

        // 패킷발송
        GameSocket.WritePacket(1002, bb.array(), bb._nAddPos);
    }
    /// <summary>
    /// The finalizer is empty and frees nothing.
    /// </summary>
    ~S_CONNECTREQUEST()
    {
    }
    public void clear()
    {
        // 호출인덱스
        nIDX = 0;
        // 사용자ID
        szID = string.Empty;
        // 사용자비밀번호
        szPWD = string.Empty;
        // 채널번호
        nCHANNELNO = 0;
        // 초대설정
        nINVITESETUP = 0;
        // 전체메시지차단
        nALLMESSAGE = 0;
        // 게임메시지차단
        nGAMEMESSAGE = 0;
        // 채팅음성번호
        nVOICENUM = 0;
        // 접속기기(1:Web, 2:Android, 3:Ios, 4:윈도우, 5:큰손)
        nOSTYPE = 0;
        // 버전
        szVERSION = string.Empty;
        // Facebook인 경우 : ProvideID(641) -- 641만 입력합니다. (OS타입이 12일 경우 ProvideID로 구분)
        szPROVIDEID = string.Empty;
        // Facebook인 경우 : FacebookID FID + 고유번호로 입력합니다.
        szFACEBOOKIDNO = string.Empty;
    }
}

/// <summary>
/// The sign-in reply, parsed entirely in the constructor. Field order is fixed by the server's
/// layout.
/// </summary>
public class R_CONNECTREQUEST
{
    // 사용자ID
    public string szID;
    // 사용자채널접속레벨
    public int nCHLVL;
    // 접속IP
    public string szUSERIP;
    // LEVEL 정보
    public stLEVEL stLV;
    // 프로필사진코드
    public stPHOTO_INFO stPHOTO;
    // 성별 (0=여자/1=남자)
    public int nSEX;
    // 보유상상머니(상)
    public int nHPOINT;
    // 보유상상머니(하)
    public int nLPOINT;
    // 게임횟수
    public int nGAME;
    // 승리횟수
    public int nWIN;
    // 패배횟수
    public int nLOSE;
    // 닉네임 6자 이상~12이내
    public string szCHNNAME;
    // 부족하다제안 (1) 만족하며 게임하고 있다(2)
    public int nGONGJITYPE;
    // 부족하다제안 내용
    public string szGONGJIMEMO;
    // 중복 아이디 접속 설정 (0=중복허용/1=기존 유저 Enter Disconnect/2=새로 접속한 유저 Get Error Message and Disconnect)
    public int nISDISCONNECTED;
    // Admin
    public int nISADMIN;
    // 인증번호변경
    public int nCHANGE_PWD;
    // 업데이트필요여부
    public int nUPDATE;
    // 닉네임설정
    public int nNICKSET;

    /// <summary>
    /// Fields are read in wire order as the constructor runs. A short or malformed buffer fails
    /// part way through, with the fields after that point left unset.
    /// </summary>
    public R_CONNECTREQUEST(ByteBuffer[] bBuffer) // CONSTRUCTOR
    {
        // 사용자ID
        szID = PKMAKER.get_String(bBuffer);
        // 사용자채널접속레벨
        nCHLVL = PKMAKER.get_Byte(bBuffer);
        // 접속IP
        szUSERIP = PKMAKER.get_String(bBuffer);
        // LEVEL 정보
        stLV = new stLEVEL();
        // stLV must be created before set is called. Its bytes come between the IP string and the
        // photo data, so they must be read in this exact position.
        stLV.set(bBuffer);
        // 프로필사진코드
        stPHOTO = new stPHOTO_INFO();
        // The photo data is read right after the level data and before the sex byte.
        stPHOTO.set(bBuffer);
        // 성별 (0=여자/1=남자)
        nSEX = PKMAKER.get_Byte(bBuffer);
        // 보유상상머니(상)
        nHPOINT = PKMAKER.get_Long(bBuffer);
        // 보유상상머니(하)
        nLPOINT = PKMAKER.get_Long(bBuffer);
        // 게임횟수
        nGAME = PKMAKER.get_Long(bBuffer);
        // 승리횟수
        nWIN = PKMAKER.get_Long(bBuffer);
        // 패배횟수
        nLOSE = PKMAKER.get_Long(bBuffer);
        // 닉네임 6자 이상~12이내
        szCHNNAME = PKMAKER.get_String(bBuffer);
        // 부족하다제안 (1) 만족하며 게임하고 있다(2)
        nGONGJITYPE = PKMAKER.get_Byte(bBuffer);
        // 부족하다제안 내용
        szGONGJIMEMO = PKMAKER.get_String(bBuffer);
        // 중복 아이디 접속 설정 (0=중복허용/1=기존 유저 Enter Disconnect/2=새로 접속한 유저 Get Error Message and Disconnect)
        nISDISCONNECTED = PKMAKER.get_Byte(bBuffer);
        // Admin
        nISADMIN = PKMAKER.get_Byte(bBuffer);
        // 인증번호변경
        nCHANGE_PWD = PKMAKER.get_Byte(bBuffer);
        // 업데이트필요여부
        nUPDATE = PKMAKER.get_Byte(bBuffer);
        // 닉네임설정
        nNICKSET = PKMAKER.get_Byte(bBuffer);
    }
    ~R_CONNECTREQUEST()
    {
    }
    /// <summary>
    /// clear calls into stLV and stPHOTO. Those objects exist only because the constructor created
    /// them, so clear relies on the constructor having run.
    /// </summary>
    public void clear()
    {
        // 사용자ID
        szID = string.Empty;
        // 사용자채널접속레벨
        nCHLVL = 0;
        // 접속IP
        szUSERIP = string.Empty;
        // LEVEL 정보
        stLV.clear();
        // 프로필사진코드
        stPHOTO.clear();
        // 성별 (0=여자/1=남자)
        nSEX = 0;
        // 보유상상머니(상)
        nHPOINT = 0;
        // 보유상상머니(하)
        nLPOINT = 0;
        // 게임횟수
        nGAME = 0;
        // 승리횟수
        nWIN = 0;
        // 패배횟수
        nLOSE = 0;
        // 닉네임 6자 이상~12이내
        szCHNNAME = string.Empty;
        // 부족하다제안 (1) 만족하며 게임하고 있다(2)
        nGONGJITYPE = 0;
        // 부족하다제안 내용
        szGONGJIMEMO = string.Empty;
        // 중복 아이디 접속 설정 (0=중복허용/1=기존 유저 Enter Disconnect/2=새로 접속한 유저 Get Error Message and Disconnect)
        nISDISCONNECTED = 0;
        // Admin
        nISADMIN = 0;
        // 인증번호변경
        nCHANGE_PWD = 0;
        // 업데이트필요여부
        nUPDATE = 0;
        // 닉네임설정
        nNICKSET = 0;
    }
}

/// <summary>
/// Carries only the error text sent in place of a sign-in reply.
/// </summary>
public class R_CONNECTREQUESTERROR
{
    // 에러메시지
    public string szERRMSG;

    /// <summary>
    /// Reads a single string, which is the whole body of this message.
    /// </summary>
    public R_CONNECTREQUESTERROR(ByteBuffer[] bBuffer) // CONSTRUCTOR
    {
        // 에러메시지
        szERRMSG = PKMAKER.get_String(bBuffer);
    }
    ~R_CONNECTREQUESTERROR()
    {
    }
    public void clear()
    {
        // 에러메시지
        szERRMSG = string.Empty;
    }
}

/// <summary>
/// The body is only the call index.
/// </summary>
public class S_DISCONNECTED
{
    // 호출인덱스
    public int nIDX;

    public S_DISCONNECTED()
    {
        // 호출인덱스
        nIDX = 0;
    }
    /// <summary>
    /// Uses the same shared index counter as every other send.
    /// </summary>
    public void send()
    {
        // 인덱스 규칙(자동 증가)
        nIDX = GameSocket.__IDX++;

        // 패킷생성
        ByteBuffer bb = new ByteBuffer();

        // 호출인덱스
        PKMAKER.make_Long(bb, nIDX);

        // 패킷발송
        GameSocket.WritePacket(1005, bb.array(), bb._nAddPos);
    }
    ~S_DISCONNECTED()
    {
    }
    public void clear()
    {
        // 호출인덱스
        nIDX = 0;
    }
}

/// <summary>
/// A keep-alive request. Its body is only the call index.
/// </summary>
public class S_PING
{
    // 호출인덱스
    public int nIDX;

    public S_PING()
    {
        // 호출인덱스
        nIDX = 0;
    }
    /// <summary>
    /// Each ping takes its own index from the shared counter, so pings advance the index that other
    /// requests will use.
    /// </summary>
    public void send()
    {
        // 인덱스 규칙(자동 증가)
        nIDX = GameSocket.__IDX++;

        // 패킷생성
        ByteBuffer bb = new ByteBuffer();

        // 호출인덱스
        PKMAKER.make_Long(bb, nIDX);

        // 패킷발송
        GameSocket.WritePacket(1006, bb.array(), bb._nAddPos);
    }
    ~S_PING()
    {
    }
    public void clear()
    {
        // 호출인덱스
        nIDX = 0;
    }
}

/// <summary>
/// The ping reply has no body, and the buffer is not read.
/// </summary>
public class R_PING
{
    /// <summary>
    /// Nothing is read from bBuffer.
    /// </summary>
    public R_PING(ByteBuffer[] bBuffer)
    {
        // Nothing;
    }
    ~R_PING()
    {
    }
    public void clear()
    {
        // Nothing;
    }
}

// 대기실 게임방 목록
public class R_LOBBYROOMLIST
{
    // 대기실에 게임방 정보(ListCount=0 이면 게임방 없음)
    public List<stGAMEROOMINFO> lROOMS;

    /// <summary>
    /// Builds the full lobby room list from a Long count followed by that many room records. A
    /// count of zero gives an empty list.
    /// </summary>
    public R_LOBBYROOMLIST(ByteBuffer[] bBuffer) // CONSTRUCTOR
    {
        // The count is set to zero first. It is then replaced by the value read from the buffer.
        int nROOMCNT = 0;
        // 대기실에 게임방 정보(ListCount=0 이면 게임방 없음)
        lROOMS = new List<stGAMEROOMINFO>();
        // The count is trusted as sent. A value of zero or less leaves lROOMS empty.
        nROOMCNT = PKMAKER.get_Long(bBuffer);
        for (int i = 0; i < nROOMCNT; i++)
        {
            // A new record is made for each room, so rooms never share objects.
            stGAMEROOMINFO st = new stGAMEROOMINFO();
            st.set(bBuffer);
            lROOMS.Add(st);
        }
    }
    /// <summary>
    /// The finalizer is empty.
    /// </summary>
    ~R_LOBBYROOMLIST()
    {
    }
    /// <summary>
    /// Each room is cleared in place before the list is emptied. Other holders of these room
    /// objects see them blanked.
    /// </summary>
    public void clear()
    {
        // 대기실에 게임방 정보(ListCount=0 이면 게임방 없음)
        for (int i = 0; i < lROOMS.Count; i++)
        {
            stGAMEROOMINFO st = lROOMS[i];
            st.clear();
        }
        lROOMS.Clear();
    }
}

// 대기실 게임방 목록 추가
public class R_ADDROOMLIST
{
    // 대기실에 게임방 정보(ListCount=0 이면 게임방 없음)
    public List<stGAMEROOMINFO> lROOMS;

    /// <summary>
    /// Same wire layout as R_LOBBYROOMLIST, parsed the same way. Only the class differs, so callers
    /// can tell an addition apart from a full list.
    /// </summary>
    public R_ADDROOMLIST(ByteBuffer[] bBuffer) // CONSTRUCTOR
    {
        int nROOMCNT = 0;
        // 대기실에 게임방 정보(ListCount=0 이면 게임방 없음)
        lROOMS = new List<stGAMEROOMINFO>();
        // The Long count comes before the room records. A value of zero or less adds nothing.
        nROOMCNT = PKMAKER.get_Long(bBuffer);
        for (int i = 0; i < nROOMCNT; i++)
        {
            stGAMEROOMINFO st = new stGAMEROOMINFO();
            st.set(bBuffer);
            lROOMS.Add(st);
        }
    }
    ~R_ADDROOMLIST()
    {
    }
    /// <summary>
    /// Clears each room in place, then empties the list.
    /// </summary>
    public void clear()
    {
        // 대기실에 게임방 정보(ListCount=0 이면 게임방 없음)
        for (int i = 0; i < lROOMS.Count; i++)
        {
            stGAMEROOMINFO st = lROOMS[i];
            st.clear();
        }
        lROOMS.Clear();
    }
}

// 게임방만들기요청
public class S_GAMEROOMCREATE
{
    // 호출인덱스
    public int nIDX;
    // 게임방정보(방이름)
    public string szNAME;
    // 게임방정보(비밀번호)
    public string szPWD;
    // 게임방정보(최대인원)
    public int nMAX;
    // 게임방정보(오픈유무)
    public int nOPEN;
    // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
    public int nRULE1;
    // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
    public int nRULE2;
    // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
    public int nRULE3;
    // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
    public int nRULE4;
    // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
    public int nRULE5;
    // 게임방정보(최소입금머니 상)
    public int nMINHMONEY;
    // 게임방정보(최소입금머니 하)
    public int nMINLMONEY;
    // 게임방정보(판머니)
    public int nHIPANMONEY;
    // 게임방정보(판머니)
    public int nLOPANMONEY;
    // 게임방정보(최대관전인원)
    public int nVIEWPEOPLE;
    // 게임방정보(아이피차단;1:아이피차단,0:비차단)
    public int nIPBLOCK;

    /// <summary>
    /// Strings start out empty so that send never writes a null.
    /// </summary>
    public S_GAMEROOMCREATE()
    {
        // 호출인덱스
        nIDX = 0;
        // 게임방정보(방이름)
        szNAME = string.Empty;
        // 게임방정보(비밀번호)
        szPWD = string.Empty;
        // 게임방정보(최대인원)
        nMAX = 0;
        // 게임방정보(오픈유무)
        nOPEN = 0;
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE1 = 0;
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE2 = 0;
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE3 = 0;
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE4 = 0;
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE5 = 0;
        // 게임방정보(최소입금머니 상)
        nMINHMONEY = 0;
        // 게임방정보(최소입금머니 하)
        nMINLMONEY = 0;
        // 게임방정보(판머니)
        nHIPANMONEY = 0;
        // 게임방정보(판머니)
        nLOPANMONEY = 0;
        // 게임방정보(최대관전인원)
        nVIEWPEOPLE = 0;
        // 게임방정보(아이피차단;1:아이피차단,0:비차단)
        nIPBLOCK = 0;
    }
    /// <summary>
    /// The room-create request. This layout is shorter than stGAMEROOMINFOEXT: it has no room
    /// number, counts, blinds or buy-in fields, so the two cannot share serialization code.
    /// </summary>
    public void send()   // 게임방만들기요청
    {
        // 인덱스 규칙(자동 증가)
        nIDX = GameSocket.__IDX++;

        // 패킷생성
        ByteBuffer bb = new ByteBuffer();

        // 호출인덱스
        PKMAKER.make_Long( bb, nIDX );

        // 게임방정보(방이름)
        PKMAKER.make_String( bb, szNAME );

        // 게임방정보(비밀번호)
        PKMAKER.make_String( bb, szPWD );

        // 게임방정보(최대인원)
        PKMAKER.make_Byte( bb, nMAX );

        // 게임방정보(오픈유무)
        PKMAKER.make_Byte( bb, nOPEN );

        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        PKMAKER.make_Byte( bb, nRULE1 );

        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        PKMAKER.make_Byte( bb, nRULE2 );

        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        PKMAKER.make_Byte( bb, nRULE3 );

        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        PKMAKER.make_Byte( bb, nRULE4 );

        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        PKMAKER.make_Byte( bb, nRULE5 );

        // 게임방정보(최소입금머니 상)
        PKMAKER.make_Long( bb, nMINHMONEY );

        // 게임방정보(최소입금머니 하)
        PKMAKER.make_Long( bb, nMINLMONEY );

        // 게임방정보(판머니)
        PKMAKER.make_Long( bb, nHIPANMONEY );

        // 게임방정보(판머니)
        PKMAKER.make_Long( bb, nLOPANMONEY );

        // 게임방정보(최대관전인원)
        PKMAKER.make_Byte( bb, nVIEWPEOPLE );

        // 게임방정보(아이피차단;1:아이피차단,0:비차단)
        PKMAKER.make_Byte( bb, nIPBLOCK );

        // 패킷발송
        GameSocket.WritePacket(1010, bb.array(), bb._nAddPos);
    }
    ~S_GAMEROOMCREATE()
    {
    }
    /// <summary>
    /// Resets every field, including nIDX, to the constructor's values.
    /// </summary>
    public void clear()
    {
        // 호출인덱스
        nIDX = 0;
        // 게임방정보(방이름)
        szNAME = string.Empty;
        // 게임방정보(비밀번호)
        szPWD = string.Empty;
        // 게임방정보(최대인원)
        nMAX = 0;
        // 게임방정보(오픈유무)
        nOPEN = 0;
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE1 = 0;
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE2 = 0;
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE3 = 0;
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE4 = 0;
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE5 = 0;
        // 게임방정보(최소입금머니 상)
        nMINHMONEY = 0;
        // 게임방정보(최소입금머니 하)
        nMINLMONEY = 0;
        // 게임방정보(판머니)
        nHIPANMONEY = 0;
        // 게임방정보(판머니)
        nLOPANMONEY = 0;
        // 게임방정보(최대관전인원)
        nVIEWPEOPLE = 0;
        // 게임방정보(아이피차단;1:아이피차단,0:비차단)
        nIPBLOCK = 0;
    }
}

// 게임방만들기결과
public class R_GAMEROOMCREATE
{
    // 게임방 정보
    public stGAMEROOMINFO stROOM;

    /// <summary>
    /// The create result holds one room record, read in the constructor.
    /// </summary>
    public R_GAMEROOMCREATE(ByteBuffer[] bBuffer) // CONSTRUCTOR
    {
        // 게임방 정보
        stROOM = new stGAMEROOMINFO();
        // The whole body is one stGAMEROOMINFO in its own wire order.
        stROOM.set(bBuffer);
    }
    ~R_GAMEROOMCREATE()
    {
    }
    public void clear()
    {
        // 게임방 정보
        stROOM.clear();
    }
}

// 게임방만들기 에러
public class R_GAMEROOMCREATEERROR
{
    // 에러메시지
    public string szERRMSG;

    /// <summary>
    /// Reads the error text that is sent in place of a create result.
    /// </summary>
    public R_GAMEROOMCREATEERROR(ByteBuffer[] bBuffer) // CONSTRUCTOR
    {
        // 에러메시지
        szERRMSG = PKMAKER.get_String(bBuffer);
    }
    ~R_GAMEROOMCREATEERROR()
    {
    }
    public void clear()
    {
        // 에러메시지
        szERRMSG = string.Empty;
    }
}

// 로비에 게임방 1건 추가 알림
public class R_GAMEROOMONEINSERT
{
    // 게임방 정보
    public stGAMEROOMINFO stROOM;

    /// <summary>
    /// One room record for a room added to the lobby. It has the same layout as the create result.
    /// </summary>
    public R_GAMEROOMONEINSERT(ByteBuffer[] bBuffer) // CONSTRUCTOR
    {
        // 게임방 정보
        stROOM = new stGAMEROOMINFO();
        // The whole body is one room record.
        stROOM.set(bBuffer);
    }
    ~R_GAMEROOMONEINSERT()
    {
    }
    public void clear()
    {
        // 게임방 정보
        stROOM.clear();
    }
}

// 로비에 게임방 제거 알림
public class R_GAMEROOMONEDELETE
{
    // 게임방번호
    public int nNO;

    /// <summary>
    /// Only the room number is sent, as a Long, to identify which lobby entry to drop.
    /// </summary>
    public R_GAMEROOMONEDELETE(ByteBuffer[] bBuffer) // CONSTRUCTOR
    {
        // 게임방번호
        nNO = PKMAKER.get_Long(bBuffer);
    }
    ~R_GAMEROOMONEDELETE()
    {
    }
    public void clear()
    {
        // 게임방번호
        nNO = 0;
    }
}

// 로비에 게임방 수정 알림
public class R_LOBBYROOMMOD
{
    // 게임방 정보
    public stGAMEROOMINFO stROOM;

    /// <summary>
    /// Carries a changed room as a full record rather than only the changed fields.
    /// </summary>
    public R_LOBBYROOMMOD(ByteBuffer[] bBuffer) // CONSTRUCTOR
    {
        // 게임방 정보
        stROOM = new stGAMEROOMINFO();
        // The whole body is one room record.
        stROOM.set(bBuffer);
    }
    ~R_LOBBYROOMMOD()
    {
    }
    public void clear()
    {
        // 게임방 정보
        stROOM.clear();
    }
}

// 초대 정보
public class R_GAMEROOMINVITE
{
    // 사용자ID
    public string szID;
    // 성별 (0=여자/1=남자)
    public int nSEX;
    // LEVEL 정보
    public stLEVEL stLV;
    // 프로필사진코드
    public stPHOTO_INFO stPHOTO;
    // 게임횟수
    public int nGAME;
    // 승리횟수
    public int nWIN;
    // 패배횟수
    public int nLOSE;
    // 보유상상머니(상)
    public int nHPOINT;
    // 보유상상머니(하)
    public int nLPOINT;
    // 게임방정보(방번호)
    public int nROOMNO;
    // 게임방정보(비밀번호)
    public string szPWD;
    // 게임방정보(판머니)
    public int nPANMONEY_H;
    // 게임방정보(판머니)
    public int nPANMONEY_L;
    // 게임방정보 - 최소입장 머니(상)
    public int nMIN_LIMIT_HI;
    // 게임방정보 - 최소입장 머니(하)
    public int nMIN_LIMIT_LO;
    // 게임방정보 - 최대입장 머니(상)
    public int nMAX_LIMIT_HI;
    // 게임방정보 - 최대입장 머니(하)
    public int nMAX_LIMIT_LO;
    // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
    public int nRULE1;
    // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
    public int nRULE2;
    // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
    public int nRULE3;
    // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
    public int nRULE4;
    // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
    public int nRULE5;

    /// <summary>
    /// The invitation body. It reads the inviter's profile first (ID, sex, level, photo, stats,
    /// money), then the room's settings. The two money amounts come as high then low Long pairs.
    /// </summary>
    public R_GAMEROOMINVITE(ByteBuffer[] bBuffer) // CONSTRUCTOR
    {
        // 사용자ID
        szID = PKMAKER.get_String(bBuffer);
        // 성별 (0=여자/1=남자)
        nSEX = PKMAKER.get_Byte(bBuffer);
        // LEVEL 정보
        stLV = new stLEVEL();
        // The level data sits between the sex byte and the photo data, and must be read at this
        // position.
        stLV.set(bBuffer);
        // 프로필사진코드
        stPHOTO = new stPHOTO_INFO();
        // The photo data is read before the game counts.
        stPHOTO.set(bBuffer);
        // 게임횟수
        nGAME = PKMAKER.get_Long(bBuffer);
        // 승리횟수
        nWIN = PKMAKER.get_Long(bBuffer);
        // 패배횟수
        nLOSE = PKMAKER.get_Long(bBuffer);
        // 보유상상머니(상)
        nHPOINT = PKMAKER.get_Long(bBuffer);
        // 보유상상머니(하)
        nLPOINT = PKMAKER.get_Long(bBuffer);
        // 게임방정보(방번호)
        nROOMNO = PKMAKER.get_Long(bBuffer);
        // 게임방정보(비밀번호)
        szPWD = PKMAKER.get_String(bBuffer);
        // 게임방정보(판머니)
        nPANMONEY_H = PKMAKER.get_Long(bBuffer);
        // 게임방정보(판머니)
        nPANMONEY_L = PKMAKER.get_Long(bBuffer);
        // 게임방정보 - 최소입장 머니(상)
        nMIN_LIMIT_HI = PKMAKER.get_Long(bBuffer);
        // 게임방정보 - 최소입장 머니(하)
        nMIN_LIMIT_LO = PKMAKER.get_Long(bBuffer);
        // 게임방정보 - 최대입장 머니(상)
        nMAX_LIMIT_HI = PKMAKER.get_Long(bBuffer);
        // 게임방정보 - 최대입장 머니(하)
        nMAX_LIMIT_LO = PKMAKER.get_Long(bBuffer);
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE1 = PKMAKER.get_Byte(bBuffer);
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE2 = PKMAKER.get_Byte(bBuffer);
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE3 = PKMAKER.get_Byte(bBuffer);
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE4 = PKMAKER.get_Byte(bBuffer);
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE5 = PKMAKER.get_Byte(bBuffer);
    }
    ~R_GAMEROOMINVITE()
    {
    }
    /// <summary>
    /// clear relies on stLV and stPHOTO, which the constructor creates.
    /// </summary>
    public void clear()
    {
        // 사용자ID
        szID = string.Empty;
        // 성별 (0=여자/1=남자)
        nSEX = 0;
        // LEVEL 정보
        stLV.clear();
        // 프로필사진코드
        stPHOTO.clear();
        // 게임횟수
        nGAME = 0;
        // 승리횟수
        nWIN = 0;
        // 패배횟수
        nLOSE = 0;
        // 보유상상머니(상)
        nHPOINT = 0;
        // 보유상상머니(하)
        nLPOINT = 0;
        // 게임방정보(방번호)
        nROOMNO = 0;
        // 게임방정보(비밀번호)
        szPWD = string.Empty;
        // 게임방정보(판머니)
        nPANMONEY_H = 0;
        // 게임방정보(판머니)
        nPANMONEY_L = 0;
        // 게임방정보 - 최소입장 머니(상)
        nMIN_LIMIT_HI = 0;
        // 게임방정보 - 최소입장 머니(하)
        nMIN_LIMIT_LO = 0;
        // 게임방정보 - 최대입장 머니(상)
        nMAX_LIMIT_HI = 0;
        // 게임방정보 - 최대입장 머니(하)
        nMAX_LIMIT_LO = 0;
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE1 = 0;
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE2 = 0;
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE3 = 0;
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE4 = 0;
        // 게임룰(룰1:도라/룰2:타이퓨/룰3:로우스텍/룰4:2명일대)
        nRULE5 = 0;
    }
}

// 사용자 정보 요청 (로비)
public class S_LOBBYUSERINFOREQUEST
{
    // 호출인덱스
    public int nIDX;
    // 사용자ID
    public string szID;

    /// <summary>
    /// szID starts out empty, so send writes an empty string if the ID is never set.
    /// </summary>
    public S_LOBBYUSERINFOREQUEST()
    {
        // 호출인덱스
        nIDX = 0;
        // 사용자ID
        szID = string.Empty;
    }
    /// <summary>
    /// The body is the call index followed by the ID of the user being looked up.
    /// </summary>
    public void send()   // 사용자 정보 요청 (로비)
    {
        // 인덱스 규칙(자동 증가)
        nIDX = GameSocket.__IDX++;

        // 패킷생성
        ByteBuffer bb = new ByteBuffer();

        // 호출인덱스
        PKMAKER.make_Long( bb, nIDX );

        // 사용자ID
        PKMAKER.make_String( bb, szID );

        // 패킷발송
        GameSocket.WritePacket(1017, bb.array(), bb._nAddPos);
    }
    ~S_LOBBYUSERINFOREQUEST()
    {
    }
    public void clear()
    {
        // 호출인덱스
        nIDX = 0;
        // 사용자ID
        szID = string.Empty;
    }
}

#endregion
