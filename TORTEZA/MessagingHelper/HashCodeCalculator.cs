/*
 * Turns files and item objects into uppercase hexadecimal MD5, SHA1 or SHA256 digests that act as
 * content fingerprints. Files are streamed in fixed-size chunks through incremental hash
 * transforms, either for one chosen algorithm or for all three in a single pass. Item digests are
 * built in one of two ways. The list-driven methods join the values of named properties read by
 * reflection. The fixed-field methods join trimmed, quote-doubled fields and formatted timestamps
 * with commas, append a separate digest of the body, and hash the whole string again. String
 * digests come from createMD5Hash, CreateSHA1Hash and CreateSHA256Hash, and timestamps come from
 * createDateTime or ANSIDateFormat, so changing any of these helpers changes every fingerprint
 * built on them; failures are logged through one static logger and swallowed, and each method
 * returns whatever value it held at that point.
 */
using TORTEZA.MailExaminerCommon;
using TORTEZA.SysMessagingItems;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;


namespace TORTEZA.MessagingHelper
{
    /// <summary>
    /// Each call builds its result only from its arguments. The one instance field is the chunk
    /// size fixed by the constructor, and the logger is static, so one instance can serve any
    /// number of hash requests in sequence.
    /// </summary>
    class HashCodeCalculator
    {
        /// <summary>
        /// Every catch block in the class reports through this single static logger, so entries
        /// from all instances go through one object and are told apart only by the tag and message
        /// strings passed with each call.
        /// </summary>
        public static Logger.ExceptionLogger m_objLogFile = new Logger.ExceptionLogger(""); 
        /// <summary>
        /// Size in bytes of each read buffer used by ComputeHashForFile and ComputeAllHashForFile.
        /// It is set once in the constructor and never changed afterwards.
        /// </summary>
        private int ChunkSize;
        public HashCodeCalculator()
        {
            // 10240000 bytes is about 9.77 MiB. The read loop allocates a fresh buffer for each
            // chunk while still holding the previous one, so roughly twice this amount is live
            // during a file hash. A 25,000,000-byte file is normally read as chunks of 10,240,000,
            // 10,240,000 and 4,520,000 bytes.
            ChunkSize = 10240000;  
        }

        /// <summary>
        /// Joins the string forms of the public properties named in pHashPropertiesList, in list
        /// order and with no separators, then digests the result with the chosen algorithm; for
        /// example, Subject "ab" followed by Sender "c" gives the text "abc" before hashing. A name
        /// that matches no property, or whose value converts to an empty string, adds nothing, and
        /// if nothing is added the digest helpers return an empty string. A null list makes Count
        /// throw, which the outer catch logs, and the method then returns an empty string.
        /// </summary>
        internal string getHash(object pObj, List<string> pHashPropertiesList,enum_hash pHash)
        {
            // Starts empty rather than null, so the concatenation and the final switch always work
            // on a real string. When every property is skipped, the chosen helper receives "" and
            // returns "".
            var vHash = string.Empty;
            try
            {
                for (int iPropertyIndex = 0; iPropertyIndex < pHashPropertiesList.Count; iPropertyIndex++)
                {
                    try
                    {
                        // Type.GetProperty(string) matches public properties by exact,
                        // case-sensitive name, so "subject" will not find a property named
                        // Subject. A lookup failure, such as an ambiguous name, throws into the
                        // catch below, and only that property is skipped.
                        var type = pObj.GetType();
                        if (type.GetProperty(pHashPropertiesList[iPropertyIndex]) != null)
                        {
                            // Convert.ToString turns a null property value into an empty string,
                            // which the check below drops, so a null value and an empty value
                            // contribute the same thing. Date and number values are converted with
                            // the current culture.
                            var value = Convert.ToString(type.GetProperty(pHashPropertiesList[iPropertyIndex]).GetValue(pObj, null));
                            if (!string.IsNullOrEmpty(value))
                            {
                                vHash = vHash + value;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error is logged with the property name and the loop moves on to the
                        // next name, so the digest is computed from the properties that could be
                        // read.
                        m_objLogFile.LogError("HashCodeCalculator", $"getMailHashCode: While reading property in default case : property is :{pHashPropertiesList[iPropertyIndex]}", ex);
                    }
                }

                // An enum value outside these three cases leaves vHash as the raw joined text, so
                // the caller then receives the property values themselves rather than a digest.
                switch (pHash)
                { 
                    case enum_hash.MD5:
                        vHash = createMD5Hash(vHash);
                        break;
                    case enum_hash.SHA1:
                        vHash = CreateSHA1Hash(vHash);
                        break;
                    case enum_hash.SHA256:
                        vHash = CreateSHA256Hash(vHash);
                        break;
                }
               

            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", $" == getMD5Hash ", ex);
            }
            return vHash;
        }

        /// <summary>
        /// Returns the file's digest as uppercase hexadecimal without dashes: 32 characters for
        /// MD5, 40 for SHA1 and 64 for SHA256. It returns an empty string if the file is missing or
        /// unreadable, or if the algorithm is none of the three cases. The three branches differ
        /// only in their log tags, because ComputeHashForFile itself selects the algorithm from
        /// pHash.
        /// </summary>
        internal string getHash(string pFilePath, enum_hash pHash)
        {
            var vHash = string.Empty;
            try
            {
                // File.Exists also returns false for a null or malformed path and for a path the
                // process may not access. Those cases therefore land in the logged "file not
                // present" branch instead of throwing.
                if (File.Exists(pFilePath))
                {
                    switch (pHash)
                    {
                        case enum_hash.MD5:
                            try
                            {
                                // ComputeHashForFile returns null when it fails;
                                // BitConverter.ToString then throws ArgumentNullException, the
                                // catch logs it, and vHash stays empty. On success ToString yields
                                // pairs such as "0A-FF-3C", and removing the dashes gives
                                // "0AFF3C", matching the uppercase X2 format of the string
                                // helpers.
                                vHash = BitConverter.ToString(ComputeHashForFile(pFilePath, pHash)).Replace("-", "");
                            }
                            catch (Exception ex)
                            {
                                m_objLogFile.LogError("HashCodeCalculator", " ==> getHash ", ex);
                            }
                            break;
                        case enum_hash.SHA1:
                            try
                            {
                                // Same path as the MD5 branch; the 20-byte SHA1 result becomes 40
                                // hexadecimal characters.
                                vHash = BitConverter.ToString(ComputeHashForFile(pFilePath, pHash)).Replace("-", "");
                            }
                            catch (Exception ex)
                            {
                                m_objLogFile.LogError("HashCodeCalculator", " ==> getHash ", ex);
                            }
                            break;
                        case enum_hash.SHA256:
                            try
                            {
                                // The 32-byte SHA256 result becomes 64 hexadecimal characters. A
                                // failure is logged under the getHash256 tag and leaves the empty
                                // string in place.
                                vHash = BitConverter.ToString(ComputeHashForFile(pFilePath, pHash)).Replace("-", "");
                            }
                            catch (Exception ex)
                            {
                                m_objLogFile.LogError("HashCodeCalculator", " ==> getHash256 ", ex);
                            }
                            break;
                    }
                }
                else
                {
                    // Logged through the overload that takes a string instead of an exception. The
                    // method then falls through and returns the empty string.
                    m_objLogFile.LogError("HashCodeCalculator", " == getMD5Hash : File hash :- Hash is empty since file not present.", "");
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", " == getMD5Hash : File hash :- ", ex);
            }
            return vHash;
        }

        /// <summary>
        /// code need to calculate file Hash
        /// </summary>
        /// <param name="pPath"></param>
        /// <param name="pHash"></param>
        /// <returns> Hash bytes</returns>
        public byte[] ComputeHashForFile(string pPath, enum_hash pHash)
        {
            // Reads the file one chunk ahead of what it hashes. Each pass gives the previous
            // buffer to TransformBlock only after the next read has returned data; when a read
            // returns zero, the held buffer is the last one and goes to TransformFinalBlock. For a
            // 25,000,000-byte file, the priming read gets 10,240,000 bytes, passes one and two
            // hash full chunks, and pass three finalises the 4,520,000-byte remainder.
            // vLastBytesRead bounds every call, so a short read in the middle is still hashed
            // exactly.
            int vLastBytesRead = 0;
            int vBytesRead = 0;
            int vTotalBytesRead = 0;
            byte[] fileData;
            System.Security.Cryptography.MD5 MD5Hasher = null;
            SHA1 SHA1Hasher = null;
            SHA256 SHA256Hasher = null;
            byte[] buffer = null;
            byte[] vReturnByteArray = null;
            Stream reader = null;

            try
            {
                // If the enum value matches none of these cases, no hasher is created. The first
                // Transform call then throws, the catch logs it, and the method returns null.
                switch (pHash)
                {
                    case enum_hash.MD5:
                        MD5Hasher = MD5.Create();
                        break;
                    case enum_hash.SHA1:
                        SHA1Hasher = SHA1.Create();
                        break;
                    case enum_hash.SHA256:
                        SHA256Hasher = SHA256.Create();
                        break;
                }

                // The first buffer is sized from ChunkSize; no read ever asks for more than a
                // buffer's length.
                buffer = new byte[ChunkSize];

                // FileShare.Read lets other readers open the file at the same time. An open that
                // conflicts with an existing handle throws, the catch logs it, and the method
                // returns null.
                reader = new FileStream(pPath, FileMode.Open, FileAccess.Read, FileShare.Read);

                // The priming read fills the first buffer before the loop starts. Because the
                // do-while always runs at least once, an empty file still reaches
                // TransformFinalBlock with a length of zero and yields the digest of empty input
                // rather than null.
                vBytesRead = reader.Read(buffer, 0, buffer.Length);
                vTotalBytesRead = vTotalBytesRead + vBytesRead;

                do
                {
                    // Records how many bytes the held buffer really contains, since a short or
                    // final read fills only part of its array. Only that prefix may be hashed.
                    vLastBytesRead = vBytesRead;
                    fileData = buffer;

                    // A new array is allocated for every read, so fileData and buffer never share
                    // storage, and the bytes waiting to be hashed are never overwritten by the
                    // following read.
                    buffer = new byte[ChunkSize];
                    vBytesRead = reader.Read(buffer, 0, buffer.Length);
                    vTotalBytesRead = vTotalBytesRead + vBytesRead;

                    // FileStream.Read returns zero only at end of file. This is therefore the one
                    // point where the held buffer is known to be the last chunk.
                    if (vBytesRead == 0)
                    {
                        switch (pHash)
                        {
                            case enum_hash.MD5:
                                // TransformFinalBlock runs once per call, after every earlier
                                // chunk has gone through TransformBlock. The Hash property read
                                // below is valid only after this call.
                                MD5Hasher.TransformFinalBlock(fileData, 0, vLastBytesRead);
                                break;
                            case enum_hash.SHA1:
                                SHA1Hasher.TransformFinalBlock(fileData, 0, vLastBytesRead);
                                break;
                            case enum_hash.SHA256:
                                SHA256Hasher.TransformFinalBlock(fileData, 0, vLastBytesRead);
                                break;
                        }
                        
                        
                    }
                    else
                    {
                        switch (pHash)
                        {
                            case enum_hash.MD5:
                                // TransformBlock is given fileData as its own output buffer. It
                                // copies the input bytes there, which leaves the array unchanged,
                                // while the internal hash state advances.
                                MD5Hasher.TransformBlock(fileData, 0, vLastBytesRead, fileData, 0);
                                break;
                            case enum_hash.SHA1:
                                SHA1Hasher.TransformBlock(fileData, 0, vLastBytesRead, fileData, 0);
                                break;
                            case enum_hash.SHA256:
                                SHA256Hasher.TransformBlock(fileData, 0, vLastBytesRead, fileData, 0);
                                break;
                        }
                        
                    }
                }
                while (vBytesRead != 0);
                // Hash returns the finished digest: 16 bytes for MD5, 20 for SHA1 and 32 for
                // SHA256.
                switch (pHash)
                {
                    case enum_hash.MD5:
                        vReturnByteArray = MD5Hasher.Hash;
                        break;
                    case enum_hash.SHA1:
                        vReturnByteArray = SHA1Hasher.Hash;
                        break;
                    case enum_hash.SHA256:
                        vReturnByteArray = SHA256Hasher.Hash;
                        break;
                }
                
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", " ==> ComputeHashForFile ", ex);
            }
            finally
            {
                // The stream is closed whether hashing finished or threw, so the file handle is
                // released before the digest or the null result is returned.
                if (reader != null)
                {
                    reader.Close();
                }
            }

            // The method returns null on any failure, such as a missing file, a locked file or an
            // I/O error; the error is logged above. Callers must handle a null result.
            return vReturnByteArray;
        }

        /// <summary>
        /// code need to calculate MD5, SHA1 and SHA256 Hash of a file
        /// </summary>
        /// <param name="pPath"></param>
        /// <returns> All Hash Dictionary</returns>
        public Dictionary<enum_hash,string> ComputeAllHashForFile(string pPath)
        {
            // Hashes the file with MD5, SHA1 and SHA256 in a single pass. It uses the same
            // one-chunk-ahead loop as ComputeHashForFile but feeds each chunk to all three
            // hashers. The result maps each algorithm to its uppercase, dash-free hexadecimal
            // digest; if opening or reading fails, the logged exception leaves the dictionary
            // empty.
            int vLastBytesRead = 0;
            int vBytesRead = 0;
            int vTotalBytesRead = 0;
            byte[] fileData;
            System.Security.Cryptography.MD5 MD5Hasher = null;
            SHA1 SHA1Hasher = null;
            SHA256 SHA256Hasher = null;
            byte[] buffer = null;
            // Created before the try, so the caller always gets a dictionary and never null, even
            // when the file cannot be opened.
            Dictionary<enum_hash, string> vReturnAllHash = new Dictionary<enum_hash, string>();
            Stream reader = null;

            try
            {
                 
                        // All three hashers are created up front, because every chunk is passed to
                        // each of them in turn.
                        MD5Hasher = MD5.Create();
                        SHA1Hasher = SHA1.Create();
                        SHA256Hasher = SHA256.Create();
                 

                buffer = new byte[ChunkSize];

                // Opened with the same read-only, read-sharing mode as ComputeHashForFile. The
                // same open conflicts therefore apply and end the method with an empty dictionary.
                reader = new FileStream(pPath, FileMode.Open, FileAccess.Read, FileShare.Read);

                // This is the priming read. As in ComputeHashForFile, an empty file still runs the
                // loop once and finalises all three hashers on zero bytes.
                vBytesRead = reader.Read(buffer, 0, buffer.Length);
                vTotalBytesRead = vTotalBytesRead + vBytesRead;

                do
                {
                    vLastBytesRead = vBytesRead;
                    // fileData keeps the previous chunk while a freshly allocated buffer receives
                    // the next read.
                    fileData = buffer;

                    buffer = new byte[ChunkSize];
                    vBytesRead = reader.Read(buffer, 0, buffer.Length);
                    vTotalBytesRead = vTotalBytesRead + vBytesRead;

                    if (vBytesRead == 0)
                    {
                                // Each hasher keeps its own state. Finalising them one after
                                // another on the same array therefore gives the same three digests
                                // as hashing the file three separate times.
                                MD5Hasher.TransformFinalBlock(fileData, 0, vLastBytesRead);
                                SHA1Hasher.TransformFinalBlock(fileData, 0, vLastBytesRead);
                                SHA256Hasher.TransformFinalBlock(fileData, 0, vLastBytesRead); 
                    }
                    else
                    {
                                // Each TransformBlock writes its output copy back into fileData
                                // with identical bytes. The array is therefore unchanged, and the
                                // second and third hashers see exactly the bytes the first one
                                // saw.
                                MD5Hasher.TransformBlock(fileData, 0, vLastBytesRead, fileData, 0);
                                SHA1Hasher.TransformBlock(fileData, 0, vLastBytesRead, fileData, 0);
                                SHA256Hasher.TransformBlock(fileData, 0, vLastBytesRead, fileData, 0);
                         
                    }
                }
                while (vBytesRead != 0);

                //Collect all return string
                try
                {
                    // Each digest is added in its own try, so a failure converting one hash still
                    // lets the other two be returned. Each key is added only once, so Add never
                    // meets a duplicate key here.
                    vReturnAllHash.Add(enum_hash.MD5, BitConverter.ToString(MD5Hasher.Hash).Replace("-", ""));
                }
                catch (Exception ex)
                {
                    m_objLogFile.LogError("HashCodeCalculator", " ==> ComputeAllHashForFile ", ex);
                }
                try
                {
                    vReturnAllHash.Add(enum_hash.SHA1, BitConverter.ToString(SHA1Hasher.Hash).Replace("-", ""));
                }
                catch (Exception ex)
                {
                    m_objLogFile.LogError("HashCodeCalculator", " ==> ComputeAllHashForFile ", ex);
                }
                try
                {
                    vReturnAllHash.Add(enum_hash.SHA256, BitConverter.ToString(SHA256Hasher.Hash).Replace("-", ""));
                }
                catch (Exception ex)
                {
                    m_objLogFile.LogError("HashCodeCalculator", " ==> ComputeAllHashForFile ", ex);
                }

            }
            catch (Exception ex)
            {
                // Reached when opening or reading fails. No entry has been added at that point, so
                // the method returns an empty dictionary.
                m_objLogFile.LogError("HashCodeCalculator", " ==> ComputeAllHashForFile ", ex);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return vReturnAllHash;
        }

    /// <summary>
    /// This method generates unique hash string for mail . It uses MD5 for the hash string creation
    /// </summary>
    /// <param name="p_objMail"></param>
    /// <param name="MD5PropertyList"></param>
    /// <returns></returns>
    internal String getMailHashCode(Mail p_objMail, List<string> MD5PropertyList)
        {
            // Starts as null. String concatenation treats null as empty, so values append
            // normally, and if nothing is appended the final createMD5Hash(null) returns "". There
            // are no separators, so the order of MD5PropertyList decides the result: a list of
            // Subject then body gives a different digest from body then Subject for the same mail.
            string vMailHashStr = null;

            // Collects the attachment file names for one "attachmentsfilename" entry before they
            // are appended as a group.
            string v_Attachments_temp = string.Empty;
            try
            {
                // A null list is only logged here. The foreach below then throws, the outer catch
                // logs it again, and the method returns null, because createMD5Hash is never
                // reached.
                if (MD5PropertyList == null)
                {
                    m_objLogFile.LogError("HashCodeCalculator", "getMailHashCode: MD5PropertyList is null", "");
                }
                foreach (string property in MD5PropertyList)
                {
                    try
                    {
                        // Names are lowered only to match the three special cases, so "Body",
                        // "BODY" and "body" all take the body branch. The default branch still
                        // looks up the property by the name exactly as given.
                        switch (property.ToLower())
                        {
                            case "attachmentsfilename":
                                if (p_objMail.Attachments != null)
                                    for (int i = 0; i < p_objMail.Attachments.Count; i++)
                                    {
                                        // File names are joined with no separator, so attachments
                                        // "a.txt" and "b.pdf" add "a.txtb.pdf".
                                        v_Attachments_temp = v_Attachments_temp + p_objMail.Attachments[i].FileName;
                                    }
                                if (!string.IsNullOrEmpty(v_Attachments_temp))
                                    vMailHashStr = vMailHashStr + v_Attachments_temp;
                                // Cleared so that a repeated "attachmentsfilename" entry starts
                                // from nothing instead of appending the earlier names again.
                                // Concatenation onto null behaves like concatenation onto "".
                                v_Attachments_temp = null;
                                break;
                            // Zero attachments and a null collection both add nothing, so they
                            // give the same text; three attachments add "3".
                            case "attachmentcount":
                                if (p_objMail.Attachments != null && p_objMail.Attachments.Count > 0)
                                    vMailHashStr = vMailHashStr + p_objMail.Attachments.Count.ToString();
                                break;
                           
                            // Only the first non-empty body form is used, in the order HTMLBody,
                            // ByteArrHtmlBody, RTFBody, Body, BodyPrefix. A mail that has both an
                            // HTML body and a plain body is therefore digested on its HTML alone.
                            case "body":
                                if (!(String.IsNullOrEmpty(p_objMail.HTMLBody)))
                                    vMailHashStr = vMailHashStr + p_objMail.HTMLBody;
                                else
                                {
                                    // The bytes are decoded as UTF-8, so bodies that differ only
                                    // in non-ASCII bytes keep different hashes.
                                    if (p_objMail.ByteArrHtmlBody != null && p_objMail.ByteArrHtmlBody.Length > 0)
                                        vMailHashStr = vMailHashStr + Encoding.UTF8.GetString(p_objMail.ByteArrHtmlBody);
                                    else if (!(String.IsNullOrEmpty(p_objMail.RTFBody)))
                                        vMailHashStr = vMailHashStr + p_objMail.RTFBody;
                                    else if (!(String.IsNullOrEmpty(p_objMail.Body)))
                                        vMailHashStr = vMailHashStr + p_objMail.Body;
                                    else if (!(String.IsNullOrEmpty(p_objMail.BodyPrefix)))
                                        vMailHashStr = vMailHashStr + p_objMail.BodyPrefix;
                                }
                                break;
                            // Any other name is read by reflection with an exact, case-sensitive
                            // match. An unknown name adds nothing and is not logged, because
                            // GetProperty returns null instead of throwing.
                            default:
                                try
                                {
                                    var type = p_objMail.GetType();
                                    if (type.GetProperty(property) != null)
                                    {
                                        // Convert.ToString maps a null value to "", which the
                                        // check below drops. Other values use their own text form,
                                        // so date and number values contribute text that depends
                                        // on the current culture.
                                        var value = Convert.ToString(type.GetProperty(property).GetValue(p_objMail, null));
                                        if (!string.IsNullOrEmpty(value))
                                        {
                                            vMailHashStr = vMailHashStr + value;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.LogError("HashCodeCalculator", $"getMailHashCode: While reading property in default case : property is :{property}", ex);
                                }
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches failures outside the default branch, such as a null entry in the
                        // list failing at ToLower or a null mail object. It logs them and moves on
                        // to the next name.
                        m_objLogFile.LogError("HashCodeCalculator",  "getMailHashCode in For each ", ex);
                    }
                }
                // The whole joined text is hashed once, giving 32 uppercase hexadecimal
                // characters, or "" if nothing was collected.
                vMailHashStr = createMD5Hash(vMailHashStr);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator",  "getMailHashCode in main", ex);
            }
            return vMailHashStr;
        }
        /// <summary>
        /// Builds an MD5 digest of an appointment from the properties named in MD5PropertyList,
        /// following the same rules as the list-driven getMailHashCode. Special names cover
        /// attachment file names, attachment count and body; everything else is read by reflection;
        /// values are joined with no separators. The body fallback here is HTMLBody, then RTFBody,
        /// then Body, and an appointment with none of them adds nothing for "body". A null list is
        /// logged and then ends in the outer catch, which returns null.
        /// </summary>
        internal String GetCalendarHashCode(AppointmentItem p_objAppointmentItem, List<string> MD5PropertyList)
        {
            string vMailHashStr = null;

            string v_Attachments_temp = string.Empty;
            try
            {
                if (MD5PropertyList == null)
                {
                    m_objLogFile.LogError("HashCodeCalculator", "GetCalendarHashCode: MD5PropertyList is null", "");
                }
                // Values are appended in list order, so two appointments give comparable digests
                // only when the same list is passed for both.
                foreach (string property in MD5PropertyList)
                {
                    try
                    {
                        switch (property.ToLower())
                        {
                            case "attachmentsfilename":
                                if (p_objAppointmentItem.Attachments != null)
                                    for (int i = 0; i < p_objAppointmentItem.Attachments.Count; i++)
                                    {
                                        v_Attachments_temp = v_Attachments_temp + p_objAppointmentItem.Attachments[i].FileName;
                                    }
                                if (!string.IsNullOrEmpty(v_Attachments_temp))
                                    vMailHashStr = vMailHashStr + v_Attachments_temp;
                                // Cleared so that a repeated attachment-name entry does not append
                                // earlier names a second time.
                                v_Attachments_temp = null;
                                break;
                            case "attachmentcount":
                                if (p_objAppointmentItem.Attachments != null && p_objAppointmentItem.Attachments.Count > 0)
                                    vMailHashStr = vMailHashStr + p_objAppointmentItem.Attachments.Count.ToString();
                                break;
                            
                            case "body":
                                // Uses IsNullOrEmpty, so an empty HTMLBody falls through to
                                // RTFBody and Body. The fixed-field methods further down test only
                                // for null.
                                if (!(String.IsNullOrEmpty(p_objAppointmentItem.HTMLBody)))
                                    vMailHashStr = vMailHashStr + p_objAppointmentItem.HTMLBody;
                                else
                                {
                                     
                                    if (!(String.IsNullOrEmpty(p_objAppointmentItem.RTFBody)))
                                        vMailHashStr = vMailHashStr + p_objAppointmentItem.RTFBody;
                                    else if (!(String.IsNullOrEmpty(p_objAppointmentItem.Body)))
                                        vMailHashStr = vMailHashStr + p_objAppointmentItem.Body;
                                     
                                }
                                break;
                            default:
                                try
                                {
                                    var type = p_objAppointmentItem.GetType();
                                    // Exact-name lookup; a name that does not exist on the
                                    // appointment's type is skipped without logging.
                                    if (type.GetProperty(property) != null)
                                    {
                                        var value = Convert.ToString(type.GetProperty(property).GetValue(p_objAppointmentItem, null));
                                        if (!string.IsNullOrEmpty(value))
                                        {
                                            vMailHashStr = vMailHashStr + value;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.LogError("HashCodeCalculator", $"getCalendarHashCode: While reading property in default case : property is :{property}", ex);
                                }
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogError("HashCodeCalculator",  "getCalendarHashCode in For each ", ex);
                    }
                }
                // A single digest over the joined values; an empty join gives an empty result, not
                // the digest of empty text.
                vMailHashStr = createMD5Hash(vMailHashStr);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator",  "getCalendarHashCode in main", ex);
            }
            return vMailHashStr;
        }
        /// <summary>
        /// SHA1 counterpart of GetCalendarHashCode. The same property walk and body fallback feed
        /// CreateSHA1Hash, giving 40 hexadecimal characters. Its log entries carry the
        /// GetCalendarHashCode and getCalendarHashCode tags, the same tags the MD5 method uses.
        /// </summary>
        internal String GetCalendarSHA1HashCode(AppointmentItem p_objAppointmentItem, List<string> MD5PropertyList)
        {
            string vMailHashStr = null;

            string v_Attachments_temp = string.Empty;
            try
            {
                if (MD5PropertyList == null)
                {
                    m_objLogFile.LogError("HashCodeCalculator", "GetCalendarHashCode: MD5PropertyList is null", "");
                }
                // A null list throws here, and the outer catch leaves the result null.
                foreach (string property in MD5PropertyList)
                {
                    try
                    {
                        switch (property.ToLower())
                        {
                            case "attachmentsfilename":
                                if (p_objAppointmentItem.Attachments != null)
                                    for (int i = 0; i < p_objAppointmentItem.Attachments.Count; i++)
                                    {
                                        v_Attachments_temp = v_Attachments_temp + p_objAppointmentItem.Attachments[i].FileName;
                                    }
                                if (!string.IsNullOrEmpty(v_Attachments_temp))
                                    vMailHashStr = vMailHashStr + v_Attachments_temp;
                                v_Attachments_temp = null;
                                break;
                            case "attachmentcount":
                                if (p_objAppointmentItem.Attachments != null && p_objAppointmentItem.Attachments.Count > 0)
                                    vMailHashStr = vMailHashStr + p_objAppointmentItem.Attachments.Count.ToString();
                                break;

                            case "body":
                                if (!(String.IsNullOrEmpty(p_objAppointmentItem.HTMLBody)))
                                    vMailHashStr = vMailHashStr + p_objAppointmentItem.HTMLBody;
                                else
                                {

                                    if (!(String.IsNullOrEmpty(p_objAppointmentItem.RTFBody)))
                                        vMailHashStr = vMailHashStr + p_objAppointmentItem.RTFBody;
                                    else if (!(String.IsNullOrEmpty(p_objAppointmentItem.Body)))
                                        vMailHashStr = vMailHashStr + p_objAppointmentItem.Body;

                                }
                                break;
                            default:
                                try
                                {
                                    var type = p_objAppointmentItem.GetType();
                                    if (type.GetProperty(property) != null)
                                    {
                                        var value = Convert.ToString(type.GetProperty(property).GetValue(p_objAppointmentItem, null));
                                        if (!string.IsNullOrEmpty(value))
                                        {
                                            vMailHashStr = vMailHashStr + value;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.LogError("HashCodeCalculator", $"getCalendarHashCode: While reading property in default case : property is :{property}", ex);
                                }
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogError("HashCodeCalculator",  "getCalendarHashCode in For each ", ex);
                    }
                }
                // The SHA1 is taken over exactly the text the MD5 variant would hash, so the two
                // digests of one appointment differ only by algorithm.
                vMailHashStr = CreateSHA1Hash(vMailHashStr);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator",  "getCalendarHashCode in main", ex);
            }
            return vMailHashStr;
        }
        /// <summary>
        /// SHA256 counterpart of GetCalendarHashCode, producing 64 hexadecimal characters from the
        /// same joined property text. Apart from the null-list message, its log entries use the
        /// getCalendarHash256Code tag.
        /// </summary>
        internal String GetCalendarSHA256HashCode(AppointmentItem p_objAppointmentItem, List<string> MD5PropertyList)
        {
            string vMailHashStr = null;

            string v_Attachments_temp = string.Empty;
            try
            {
                if (MD5PropertyList == null)
                {
                    m_objLogFile.LogError("HashCodeCalculator", "GetCalendarHashCode: MD5PropertyList is null", "");
                }
                foreach (string property in MD5PropertyList)
                {
                    try
                    {
                        switch (property.ToLower())
                        {
                            case "attachmentsfilename":
                                if (p_objAppointmentItem.Attachments != null)
                                    for (int i = 0; i < p_objAppointmentItem.Attachments.Count; i++)
                                    {
                                        v_Attachments_temp = v_Attachments_temp + p_objAppointmentItem.Attachments[i].FileName;
                                    }
                                if (!string.IsNullOrEmpty(v_Attachments_temp))
                                    vMailHashStr = vMailHashStr + v_Attachments_temp;
                                v_Attachments_temp = null;
                                break;
                            case "attachmentcount":
                                if (p_objAppointmentItem.Attachments != null && p_objAppointmentItem.Attachments.Count > 0)
                                    vMailHashStr = vMailHashStr + p_objAppointmentItem.Attachments.Count.ToString();
                                break;

                            case "body":
                                if (!(String.IsNullOrEmpty(p_objAppointmentItem.HTMLBody)))
                                    vMailHashStr = vMailHashStr + p_objAppointmentItem.HTMLBody;
                                else
                                {

                                    if (!(String.IsNullOrEmpty(p_objAppointmentItem.RTFBody)))
                                        vMailHashStr = vMailHashStr + p_objAppointmentItem.RTFBody;
                                    else if (!(String.IsNullOrEmpty(p_objAppointmentItem.Body)))
                                        vMailHashStr = vMailHashStr + p_objAppointmentItem.Body;

                                }
                                break;
                            default:
                                try
                                {
                                    var type = p_objAppointmentItem.GetType();
                                    if (type.GetProperty(property) != null)
                                    {
                                        var value = Convert.ToString(type.GetProperty(property).GetValue(p_objAppointmentItem, null));
                                        if (!string.IsNullOrEmpty(value))
                                        {
                                            vMailHashStr = vMailHashStr + value;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.LogError("HashCodeCalculator", $"getCalendarHash256Code: While reading property in default case : property is :{property}", ex);
                                }
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogError("HashCodeCalculator", "getCalendarHash256Code in For each ", ex);
                    }
                }
                // As in the MD5 and SHA1 variants, an empty join yields "" rather than the digest
                // of empty input.
                vMailHashStr = CreateSHA256Hash(vMailHashStr);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "getCalendarHash256Code in main", ex);
            }
            return vMailHashStr;
        }
        /// <summary>
        /// Builds an MD5 digest of document metadata from the properties named in MD5PropertyList.
        /// There are no special names here: every entry is read by exact-name reflection, and
        /// non-empty values are joined without separators. A null list is logged, the foreach then
        /// throws into the outer catch, and the method returns null.
        /// </summary>
        internal String GetDocumentHashCode(MetaDataProperties p_objMetaDataProperties, List<string> MD5PropertyList)
        {
            string vMailHashStr = null;

            try
            {
                if (MD5PropertyList == null)                    
                    m_objLogFile.LogError("HashCodeCalculator", "getDocumentHashCode: MD5PropertyList is null", "");
                foreach (string property in MD5PropertyList)
                {
                    try
                    { 
                                // The inner catch logs a failing property together with its name;
                                // the outer catch sees only exceptions that escape the inner
                                // handler. In both cases the loop continues with the next name.
                                try
                                {
                                    var type = p_objMetaDataProperties.GetType();
                                    if (type.GetProperty(property) != null)
                                    {
                                        var value = Convert.ToString(type.GetProperty(property).GetValue(p_objMetaDataProperties, null));
                                        if (!string.IsNullOrEmpty(value))
                                        {
                                            vMailHashStr = vMailHashStr + value;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.LogError("HashCodeCalculator", $"getDocumentHashCode : While reading property in default case : property is :{property}",ex);
                                }
                                 
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogError("HashCodeCalculator", "getDocumentHashCode  in For each ", ex);
                    }
                }
                // The joined values are hashed once; an empty join returns "".
                vMailHashStr = createMD5Hash(vMailHashStr);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "getDocumentHashCode in main", ex);
            }
            return vMailHashStr;
        }
        /// <summary>
        /// This method generates unique hash string for mail . It uses MD5 for the hash string creation
        /// </summary>
        /// <param name="p_objMail"></param>
        /// <returns> Mail Unique Hash Code</returns>
        internal string getMailHashCode(Mail p_objMail)
        {
            // Builds a fixed-field MD5 fingerprint of a mail. Sender, subject, received time,
            // AttachmentCount and attachment names are joined with commas, the MD5 of the trimmed
            // body is appended with no separator, and the whole string is hashed again. For sender
            // S, subject Hi, time T and no attachments, the text is "S,Hi,T,0," followed by 32
            // hexadecimal body characters. Because the string starts as string.Empty, an exception
            // before it is built returns "".
            string vMailHashStr = string.Empty;

            string vSubject = string.Empty;
            string vSender = string.Empty;
            string vAttachmentName = string.Empty;
            string vTempBody = string.Empty;
            string vMailSentDateTimeFormated = string.Empty; 
            try
            {
                #region Subject

                // Null and empty subjects both become "", so they give the same fingerprint.
                if (string.IsNullOrEmpty(p_objMail.Subject))
                {
                    vSubject = "";
                }
                else
                {
                    //Check if subject line has ap (') symbol, if yes the replace it with two ap symbols
                    vSubject = p_objMail.Subject;
                    // Trimming comes before quote-doubling, so leading and trailing spaces never
                    // affect the fingerprint.
                    vSubject = vSubject.Trim();
                    // Each single quote is doubled, so a subject containing it's enters the hash
                    // as it''s. Any other code that must reproduce these fingerprints has to apply
                    // the same doubling.
                    vSubject = vSubject.Replace("'", "''");
                }
                #endregion

                #region sender
                if (string.IsNullOrEmpty(p_objMail.SenderEmailAddress))
                {
                    vSender = "";
                }
                else
                {
                    vSender = p_objMail.SenderEmailAddress;
                    // The sender is quote-doubled here but is trimmed only where the fields are
                    // joined.
                    vSender = vSender.Replace("'", "''");
                }
                #endregion
                #region Creation Time  
                // The arguments follow createDateTime's own order: day, month, second, minute,
                // hour, year. See createDateTime for the minute adjustment it applies when seconds
                // are zero.
                vMailSentDateTimeFormated = createDateTime(p_objMail.ReceivedDateTime.Day,
                                                     p_objMail.ReceivedDateTime.Month,
                                                     p_objMail.ReceivedDateTime.Second,
                                                     p_objMail.ReceivedDateTime.Minute,
                                                     p_objMail.ReceivedDateTime.Hour,
                                                     p_objMail.ReceivedDateTime.Year
                                                    );

                #endregion
                #region Attachment Hash

                if (p_objMail.Attachments != null)
                {
                    for (int i = 0; i < p_objMail.Attachments.Count; i++)
                    {
                        // Each name is followed by a "-"; the trailing dash is stripped after the
                        // loop.
                        vAttachmentName = vAttachmentName + p_objMail.Attachments[i].FileName + "-";
                    }
                }
                // TrimEnd strips every trailing dash, so attachments "a.txt" and "b.pdf" give
                // "a.txt-b.pdf". A last file name that itself ends in "-" loses that dash as well.
                vAttachmentName = vAttachmentName.TrimEnd('-');

                #endregion

                #region Body Hash
                // The count field is read from AttachmentCount instead of being counted from
                // Attachments, so it is whatever value the mail object carries.
                vMailHashStr = vSender.Trim() + "," + vSubject.Trim() + "," + vMailSentDateTimeFormated.Trim()
                                 + "," + p_objMail.AttachmentCount.ToString() + "," + vAttachmentName.Trim();
                // Tested only for null, not for emptiness. An empty but non-null HTMLBody is
                // chosen over a non-empty Body, and because createMD5Hash returns "" for empty
                // input, the body then adds nothing. The order here is HTMLBody, Body, RTFBody,
                // BodyPrefix.
                if (p_objMail.HTMLBody != null)
                {
                    vTempBody = p_objMail.HTMLBody.Trim();
                    // The body is digested separately, so however long it is, it adds only 32
                    // characters to the text hashed at the end.
                    vMailHashStr = vMailHashStr + createMD5Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objMail.Body != null)
                {
                    vTempBody = p_objMail.Body.Trim();
                    vMailHashStr = vMailHashStr + createMD5Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objMail.RTFBody != null)
                {
                    vTempBody = p_objMail.RTFBody.Trim();
                    vMailHashStr = vMailHashStr + createMD5Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objMail.BodyPrefix != null)
                {
                    vTempBody = p_objMail.BodyPrefix.Trim();
                    vMailHashStr = vMailHashStr + createMD5Hash(vTempBody);
                    vTempBody = null;
                }
                // The second MD5 covers the field text and the body digest together and produces
                // the 32-character result.
                vMailHashStr = createMD5Hash(vMailHashStr);
                #endregion

            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "getMailHashCode", ex);
            }
            finally
            {
                // Clearing these locals has no effect on the returned value.
                vSubject = null;
                vSender = null;
                vMailSentDateTimeFormated = null;
                vAttachmentName = null;
                vTempBody = null;
            }
            return vMailHashStr;
        }

        
        /// <summary>
        /// This method generates unique hash string for calender . It uses MD5 for the hash string creation
        /// </summary>
        /// <param name="p_objAppintmentItem"></param>
        /// <returns></returns>
        internal string GetAppointmentHashCode(AppointmentItem p_objAppintmentItem)
        {
            // Builds a fixed-field MD5 fingerprint of an appointment. Sender, subject, location,
            // start, end, AttachmentCount and dash-joined attachment names are comma-separated,
            // the MD5 of the trimmed body is appended, and MD5 is taken over everything. Each text
            // field is trimmed and quote-doubled first. An exception returns whatever
            // vAppCompleteStr holds at that moment, which is "" before the fields are joined.
            string vSubject = string.Empty;
            string vSender = string.Empty;
            string vLocation = string.Empty;
            string vAppStartDateFormatted = string.Empty;
            string vAppEndDateFormatted = string.Empty;
            string vAttachmentName = string.Empty;
            string vTempBody = string.Empty;
            string vAppCompleteStr = string.Empty;
            try
            {
                #region sender
                // Null and empty senders both become "", giving the same fingerprint.
                if (string.IsNullOrEmpty(p_objAppintmentItem.SenderEmailAddress))
                {
                    vSender = "";
                }
                else
                {
                    vSender = p_objAppintmentItem.SenderEmailAddress;
                    vSender = vSender.Trim();
                    vSender = vSender.Replace("'", "''");
                }
                #endregion

                #region subject
                if (string.IsNullOrEmpty(p_objAppintmentItem.Subject))
                {
                    vSubject = "";
                }
                else
                {
                    vSubject = p_objAppintmentItem.Subject;
                    vSubject = vSubject.Trim();
                    vSubject = vSubject.Replace("'", "''");
                }
                #endregion


                #region location
                if (string.IsNullOrEmpty(p_objAppintmentItem.Location))
                {
                    vLocation = "";
                }
                else
                {
                    vLocation = p_objAppintmentItem.Location;
                    vLocation = vLocation.Trim();
                    vLocation = vLocation.Replace("'", "''");
                }
                #endregion

                #region Start Time
                // Start and End both go through createDateTime. A time with zero seconds and a
                // non-zero minute is therefore written one minute earlier, and the same rule must
                // hold wherever these fingerprints are recomputed.
                vAppStartDateFormatted = createDateTime(p_objAppintmentItem.Start.Day,
                                                        p_objAppintmentItem.Start.Month,
                                                        p_objAppintmentItem.Start.Second,
                                                        p_objAppintmentItem.Start.Minute,
                                                        p_objAppintmentItem.Start.Hour,
                                                        p_objAppintmentItem.Start.Year
                                                       );
                #endregion
                #region End Time 
                vAppEndDateFormatted = createDateTime(p_objAppintmentItem.End.Day,
                                                      p_objAppintmentItem.End.Month,
                                                      p_objAppintmentItem.End.Second,
                                                      p_objAppintmentItem.End.Minute,
                                                      p_objAppintmentItem.End.Hour,
                                                      p_objAppintmentItem.End.Year
                                                     );
                #endregion
                #region Attachment Hash

                if (p_objAppintmentItem.Attachments != null)
                {
                    for (int i = 0; i < p_objAppintmentItem.Attachments.Count; i++)
                    {
                        // Each name is followed by "-"; the TrimEnd below removes the trailing
                        // dashes.
                        vAttachmentName = vAttachmentName + p_objAppintmentItem.Attachments[i].FileName + "-";
                    }
                }
                vAttachmentName = vAttachmentName.TrimEnd('-');

                #endregion
                #region Hash String
                // Seven comma-separated fields. When AttachmentCount is 0 and there are no names,
                // the text ends in ",0,", and the body digest is appended straight after it.
                vAppCompleteStr = vSender.Trim() + "," + vSubject.Trim() + "," + vLocation.Trim()
                                  + "," + vAppStartDateFormatted.Trim() + "," + vAppEndDateFormatted.Trim()
                                  + "," + p_objAppintmentItem.AttachmentCount.ToString() + "," + vAttachmentName.Trim();
                #endregion
                #region Body Hash
                // The body order here is HTMLBody, Body, RTFBody, tested only against null. The
                // list-driven GetCalendarHashCode uses HTMLBody, RTFBody, Body instead.
                if (p_objAppintmentItem.HTMLBody != null)
                {
                    vTempBody = p_objAppintmentItem.HTMLBody.Trim();
                    vAppCompleteStr = vAppCompleteStr + createMD5Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objAppintmentItem.Body != null)
                {
                    vTempBody = p_objAppintmentItem.Body.Trim();
                    vAppCompleteStr = vAppCompleteStr + createMD5Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objAppintmentItem.RTFBody != null)
                {
                    vTempBody = p_objAppintmentItem.RTFBody.Trim();
                    vAppCompleteStr = vAppCompleteStr + createMD5Hash(vTempBody);
                    vTempBody = null;
                }

                // Final MD5 over the field text plus the body digest.
                vAppCompleteStr = createMD5Hash(vAppCompleteStr);

                #endregion
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "GetAppointmentHashCode", ex);
            }
            return vAppCompleteStr;
        }
        internal string GetDocumentHashCode(MetaDataProperties p_objMetaDataProperties)
        {
            // Returns the MD5 of the comma-joined metadata from GetBasicProperty. If that helper
            // fails it returns "", and createMD5Hash turns "" into "".
            string vDocHashStr = string.Empty;
            try
            {
                vDocHashStr = GetBasicProperty(p_objMetaDataProperties);
                vDocHashStr = createMD5Hash(vDocHashStr);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "GetDocumentHashCode", ex);
            }
            return vDocHashStr;
        }
        /// <summary>
        /// This method generates basic properties of Document.
        /// </summary>
        /// <param name="p_objMetaDataProperties"></param>
        /// <returns> Basic Properties string</returns>
        private string GetBasicProperty(MetaDataProperties p_objMetaDataProperties)
        {
            // Builds "name,size,created,modified,accessed" from document metadata. The file name
            // is trimmed and quote-doubled, the size is converted to text, and the three
            // timestamps go through createDateTime. vPropertyStr is assigned only at the end, so
            // any exception returns "".
            string vFileNameStr = string.Empty;
            string vFileSizeStr = string.Empty;
            string vCreationDateFormatted = null;
            string vModifiedDateFormatted = null;
            string vAccessDateFormatted = null;
            string vPropertyStr = "";
            try
            {
                #region FileName

                if (string.IsNullOrEmpty(p_objMetaDataProperties.FileName))
                {
                    vFileNameStr = "";
                }
                else
                {
                    vFileNameStr = p_objMetaDataProperties.FileName;
                    vFileNameStr = vFileNameStr.Trim();
                    vFileNameStr = vFileNameStr.Replace("'", "''");
                }
                #endregion
                #region FileSize

                // Convert.ToString gives "" only when the size converts to empty text, for example
                // a null reference; otherwise the size's own text form is used.
                if (string.IsNullOrEmpty(Convert.ToString(p_objMetaDataProperties.Size)))
                {
                    vFileSizeStr = "";
                }
                else
                {
                    vFileSizeStr = Convert.ToString(p_objMetaDataProperties.Size);
                    vFileSizeStr = vFileSizeStr.Trim();
                    vFileSizeStr = vFileSizeStr.Replace("'", "''");
                }
                #endregion
                #region Creation Time 
                // The date parts are passed in createDateTime's day, month, second, minute, hour,
                // year order, so the zero-seconds minute rule applies to all three timestamps.
                vCreationDateFormatted = createDateTime(p_objMetaDataProperties.CreationDate.Day,
                                                              p_objMetaDataProperties.CreationDate.Month,
                                                              p_objMetaDataProperties.CreationDate.Second,
                                                              p_objMetaDataProperties.CreationDate.Minute,
                                                              p_objMetaDataProperties.CreationDate.Hour,
                                                              p_objMetaDataProperties.CreationDate.Year
                                                             );

                #endregion
                #region Modified Time  
                vModifiedDateFormatted = createDateTime(p_objMetaDataProperties.LastModifiedDate.Day,
                                                       p_objMetaDataProperties.LastModifiedDate.Month,
                                                       p_objMetaDataProperties.LastModifiedDate.Second,
                                                       p_objMetaDataProperties.LastModifiedDate.Minute,
                                                       p_objMetaDataProperties.LastModifiedDate.Hour,
                                                       p_objMetaDataProperties.LastModifiedDate.Year
                                                      );

                #endregion

                #region AccessTime  
                vAccessDateFormatted = createDateTime(p_objMetaDataProperties.LastAccessTimeDate.Day,
                                                      p_objMetaDataProperties.LastAccessTimeDate.Month,
                                                      p_objMetaDataProperties.LastAccessTimeDate.Second,
                                                      p_objMetaDataProperties.LastAccessTimeDate.Minute,
                                                      p_objMetaDataProperties.LastAccessTimeDate.Hour,
                                                      p_objMetaDataProperties.LastAccessTimeDate.Year
                                                     );
                #endregion
                // The access time is not trimmed like the other fields. createDateTime output has
                // no surrounding spaces, so its normal results are the same either way.
                vPropertyStr = vFileNameStr.Trim()  + "," + 
                               vFileSizeStr.Trim()  + "," +
                               vCreationDateFormatted.Trim() + "," +
                               vModifiedDateFormatted.Trim() + "," + 
                               vAccessDateFormatted;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "GetBasicProperty", ex);
            }
            return vPropertyStr;
        }
        /// <summary>
        /// SHA1 counterpart of GetAppointmentHashCode. It uses the same seven comma-separated
        /// fields and the same HTMLBody, Body, RTFBody fallback, but both the body digest (40
        /// characters) and the final digest use CreateSHA1Hash. Failures are logged under the
        /// GetAppointmentHashCode tag.
        /// </summary>
        internal string GetAppointmentSHA1HashCode(AppointmentItem p_objAppintmentItem)
        {
            string vSubject = string.Empty;
            string vSender = string.Empty;
            string vLocation = string.Empty;
            string vAppStartDateFormatted = string.Empty;
            string vAppEndDateFormatted = string.Empty;
            string vAttachmentName = string.Empty;
            string vTempBody = string.Empty;
            string vAppCompleteStr = string.Empty;
            try
            {
                #region sender
                if (string.IsNullOrEmpty(p_objAppintmentItem.SenderEmailAddress))
                {
                    vSender = "";
                }
                else
                {
                    vSender = p_objAppintmentItem.SenderEmailAddress;
                    vSender = vSender.Trim();
                    vSender = vSender.Replace("'", "''");
                }
                #endregion

                #region subject
                if (string.IsNullOrEmpty(p_objAppintmentItem.Subject))
                {
                    vSubject = "";
                }
                else
                {
                    vSubject = p_objAppintmentItem.Subject;
                    vSubject = vSubject.Trim();
                    vSubject = vSubject.Replace("'", "''");
                }
                #endregion


                #region location
                if (string.IsNullOrEmpty(p_objAppintmentItem.Location))
                {
                    vLocation = "";
                }
                else
                {
                    vLocation = p_objAppintmentItem.Location;
                    vLocation = vLocation.Trim();
                    vLocation = vLocation.Replace("'", "''");
                }
                #endregion

                #region Start Time
                vAppStartDateFormatted = createDateTime(p_objAppintmentItem.Start.Day,
                                                        p_objAppintmentItem.Start.Month,
                                                        p_objAppintmentItem.Start.Second,
                                                        p_objAppintmentItem.Start.Minute,
                                                        p_objAppintmentItem.Start.Hour,
                                                        p_objAppintmentItem.Start.Year
                                                       );
                #endregion
                #region End Time 
                vAppEndDateFormatted = createDateTime(p_objAppintmentItem.End.Day,
                                                      p_objAppintmentItem.End.Month,
                                                      p_objAppintmentItem.End.Second,
                                                      p_objAppintmentItem.End.Minute,
                                                      p_objAppintmentItem.End.Hour,
                                                      p_objAppintmentItem.End.Year
                                                     );
                #endregion
                #region Attachment Hash

                if (p_objAppintmentItem.Attachments != null)
                {
                    for (int i = 0; i < p_objAppintmentItem.Attachments.Count; i++)
                    {
                        vAttachmentName = vAttachmentName + p_objAppintmentItem.Attachments[i].FileName + "-";
                    }
                }
                vAttachmentName = vAttachmentName.TrimEnd('-');

                #endregion
                #region Hash String
                // The field text matches the MD5 variant's exactly; only the appended body digest
                // and the final hash differ.
                vAppCompleteStr = vSender.Trim() + "," + vSubject.Trim() + "," + vLocation.Trim()
                                  + "," + vAppStartDateFormatted.Trim() + "," + vAppEndDateFormatted.Trim()
                                  + "," + p_objAppintmentItem.AttachmentCount.ToString() + "," + vAttachmentName.Trim();
                #endregion
                #region Body Hash
                if (p_objAppintmentItem.HTMLBody != null)
                {
                    vTempBody = p_objAppintmentItem.HTMLBody.Trim();
                    // The body contributes a 40-character SHA1 digest instead of MD5's 32
                    // characters.
                    vAppCompleteStr = vAppCompleteStr + CreateSHA1Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objAppintmentItem.Body != null)
                {
                    vTempBody = p_objAppintmentItem.Body.Trim();
                    vAppCompleteStr = vAppCompleteStr + CreateSHA1Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objAppintmentItem.RTFBody != null)
                {
                    vTempBody = p_objAppintmentItem.RTFBody.Trim();
                    vAppCompleteStr = vAppCompleteStr + CreateSHA1Hash(vTempBody);
                    vTempBody = null;
                }

                // Final SHA1 over the fields and the body digest, giving 40 uppercase hexadecimal
                // characters.
                vAppCompleteStr = CreateSHA1Hash(vAppCompleteStr);

                #endregion
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "GetAppointmentHashCode", ex);
            }
          
            return vAppCompleteStr;
        }
        /// <summary>
        /// SHA256 counterpart of GetAppointmentHashCode, with 64-character body and final digests.
        /// Failures are logged under the GetAppointmentHashCode tag.
        /// </summary>
        internal string GetAppointmentSHA256HashCode(AppointmentItem p_objAppintmentItem)
        {
            string vSubject = string.Empty;
            string vSender = string.Empty;
            string vLocation = string.Empty;
            string vAppStartDateFormatted = string.Empty;
            string vAppEndDateFormatted = string.Empty;
            string vAttachmentName = string.Empty;
            string vTempBody = string.Empty;
            string vAppCompleteStr = string.Empty;
            try
            {
                #region sender
                if (string.IsNullOrEmpty(p_objAppintmentItem.SenderEmailAddress))
                {
                    vSender = "";
                }
                else
                {
                    vSender = p_objAppintmentItem.SenderEmailAddress;
                    vSender = vSender.Trim();
                    vSender = vSender.Replace("'", "''");
                }
                #endregion

                #region subject
                if (string.IsNullOrEmpty(p_objAppintmentItem.Subject))
                {
                    vSubject = "";
                }
                else
                {
                    vSubject = p_objAppintmentItem.Subject;
                    vSubject = vSubject.Trim();
                    vSubject = vSubject.Replace("'", "''");
                }
                #endregion


                #region location
                if (string.IsNullOrEmpty(p_objAppintmentItem.Location))
                {
                    vLocation = "";
                }
                else
                {
                    vLocation = p_objAppintmentItem.Location;
                    vLocation = vLocation.Trim();
                    vLocation = vLocation.Replace("'", "''");
                }
                #endregion

                #region Start Time
                vAppStartDateFormatted = createDateTime(p_objAppintmentItem.Start.Day,
                                                        p_objAppintmentItem.Start.Month,
                                                        p_objAppintmentItem.Start.Second,
                                                        p_objAppintmentItem.Start.Minute,
                                                        p_objAppintmentItem.Start.Hour,
                                                        p_objAppintmentItem.Start.Year
                                                       );
                #endregion
                #region End Time 
                vAppEndDateFormatted = createDateTime(p_objAppintmentItem.End.Day,
                                                      p_objAppintmentItem.End.Month,
                                                      p_objAppintmentItem.End.Second,
                                                      p_objAppintmentItem.End.Minute,
                                                      p_objAppintmentItem.End.Hour,
                                                      p_objAppintmentItem.End.Year
                                                     );
                #endregion
                #region Attachment Hash

                if (p_objAppintmentItem.Attachments != null)
                {
                    for (int i = 0; i < p_objAppintmentItem.Attachments.Count; i++)
                    {
                        vAttachmentName = vAttachmentName + p_objAppintmentItem.Attachments[i].FileName + "-";
                    }
                }
                vAttachmentName = vAttachmentName.TrimEnd('-');

                #endregion
                #region Hash String
                vAppCompleteStr = vSender.Trim() + "," + vSubject.Trim() + "," + vLocation.Trim()
                                  + "," + vAppStartDateFormatted.Trim() + "," + vAppEndDateFormatted.Trim()
                                  + "," + p_objAppintmentItem.AttachmentCount.ToString() + "," + vAttachmentName.Trim();
                #endregion
                #region Body Hash
                if (p_objAppintmentItem.HTMLBody != null)
                {
                    vTempBody = p_objAppintmentItem.HTMLBody.Trim();
                    // The body contributes a 64-character SHA256 digest.
                    vAppCompleteStr = vAppCompleteStr + CreateSHA256Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objAppintmentItem.Body != null)
                {
                    vTempBody = p_objAppintmentItem.Body.Trim();
                    vAppCompleteStr = vAppCompleteStr + CreateSHA256Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objAppintmentItem.RTFBody != null)
                {
                    vTempBody = p_objAppintmentItem.RTFBody.Trim();
                    vAppCompleteStr = vAppCompleteStr + CreateSHA256Hash(vTempBody);
                    vTempBody = null;
                }

                // Final SHA256 over the fields and the body digest.
                vAppCompleteStr = CreateSHA256Hash(vAppCompleteStr);

                #endregion
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "GetAppointmentHashCode", ex);
            }
             
            return vAppCompleteStr;
        }

        /// <summary>
        /// This method generates unique hash string for mail . It uses SHA1 for the hash string creation
        /// </summary>
        /// <param name="p_objMail"></param>
        /// <param name="MD5PropertyList"></param>
        /// <returns></returns>
        internal String getMailSHA1HashCode(Mail p_objMail, List<string> MD5PropertyList)
        {
            // SHA1 version of the list-driven mail digest, using the same special names, body
            // fallback and exact-name reflection as getMailHashCode, with two added guards. A null
            // mail is logged; each property then fails inside the loop and is logged, the text
            // stays null, and the result is "". Null entries in the list are skipped without
            // logging. A null list still ends in the outer catch and returns null, and the log
            // messages carry the getMailHash256Code and getMailHashCode tags.
            string vMailHashStr = null;

            string v_Attachments_temp = string.Empty;
            try
            {
                if (MD5PropertyList == null)
                {
                    m_objLogFile.LogError("HashCodeCalculator", "getMailHash256Code: MD5PropertyList is null", "");
                }
                if (p_objMail == null)
                {
                    m_objLogFile.LogError("HashCodeCalculator", "getMailHash256Code: p_objMail is null", "");
                }
                foreach (string property in MD5PropertyList)
                {
                    try
                    {
                        // Skipping null names avoids the ToLower exception that the MD5 variant
                        // lets its per-property catch log instead.
                        if (property == null)
                            continue;
                        switch (property.ToLower())
                        {
                            case "attachmentsfilename":
                                if (p_objMail.Attachments != null)
                                    for (int i = 0; i < p_objMail.Attachments.Count; i++)
                                    {
                                        // Names are joined without separators, as in the MD5
                                        // variant.
                                        v_Attachments_temp = v_Attachments_temp + p_objMail.Attachments[i].FileName;
                                    }
                                if (!string.IsNullOrEmpty(v_Attachments_temp))
                                    vMailHashStr = vMailHashStr + v_Attachments_temp;
                                v_Attachments_temp = null;
                                break;
                            case "attachmentcount":
                                if (p_objMail.Attachments != null && p_objMail.Attachments.Count > 0)
                                    vMailHashStr = vMailHashStr + p_objMail.Attachments.Count.ToString();
                                break;
                             
                            case "body":
                                if (!(String.IsNullOrEmpty(p_objMail.HTMLBody)))
                                    vMailHashStr = vMailHashStr + p_objMail.HTMLBody;
                                else
                                {
                                    if (p_objMail.ByteArrHtmlBody != null && p_objMail.ByteArrHtmlBody.Length > 0)
                                        vMailHashStr = vMailHashStr + Encoding.UTF8.GetString(p_objMail.ByteArrHtmlBody);
                                    else if (!(String.IsNullOrEmpty(p_objMail.RTFBody)))
                                        vMailHashStr = vMailHashStr + p_objMail.RTFBody;
                                    else if (!(String.IsNullOrEmpty(p_objMail.Body)))
                                        vMailHashStr = vMailHashStr + p_objMail.Body;
                                    else if (!(String.IsNullOrEmpty(p_objMail.BodyPrefix)))
                                        vMailHashStr = vMailHashStr + p_objMail.BodyPrefix;
                                }
                                break;
                            default:
                                try
                                {
                                    var type = p_objMail.GetType();
                                    if (type.GetProperty(property) != null)
                                    {
                                        var value = Convert.ToString(type.GetProperty(property).GetValue(p_objMail, null));
                                        if (!string.IsNullOrEmpty(value))
                                        {
                                            vMailHashStr = vMailHashStr + value;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.LogError("HashCodeCalculator", $"getMailHashCode: While reading property in default case : property is :{property}", ex);
                                }
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogError("HashCodeCalculator",  "getMailHashCode in For each ", ex);
                    }
                }
                // One SHA1 over the joined values, giving 40 characters, or "" when nothing was
                // collected.
                vMailHashStr = CreateSHA1Hash(vMailHashStr);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator",  "getMailHash1Code in main", ex);
            }
            return vMailHashStr;
        }

        /// <summary>
        /// This method generates unique hash string for mail . It uses SHA256 for the hash string creation
        /// </summary>
        /// <param name="p_objMail"></param>
        /// <param name="MD5PropertyList"></param>
        /// <returns></returns>
        internal String getMailSHA256HashCode(Mail p_objMail, List<string> MD5PropertyList)
        {
            // SHA256 version of the list-driven mail digest. It has the same null-mail and
            // null-name handling as getMailSHA1HashCode and returns 64 characters.
            string vMailHashStr = null;

            string v_Attachments_temp = string.Empty;
            try
            {
                if (MD5PropertyList == null)
                {
                    m_objLogFile.LogError("HashCodeCalculator", "getMailHash256Code: MD5PropertyList is null", "");
                }
                if (p_objMail == null)
                {
                    m_objLogFile.LogError("HashCodeCalculator", "getMailHash256Code: p_objMail is null", "");
                }
                foreach (string property in MD5PropertyList)
                {
                    try
                    {
                        if (property == null)
                            continue ;
                        switch (property.ToLower())
                        {
                            case "attachmentsfilename":
                                if (p_objMail.Attachments != null)
                                    for (int i = 0; i < p_objMail.Attachments.Count; i++)
                                    {
                                        v_Attachments_temp = v_Attachments_temp + p_objMail.Attachments[i].FileName;
                                    }
                                if (!string.IsNullOrEmpty(v_Attachments_temp))
                                    vMailHashStr = vMailHashStr + v_Attachments_temp;
                                v_Attachments_temp = null;
                                break;
                            case "attachmentcount":
                                if (p_objMail.Attachments != null && p_objMail.Attachments.Count > 0)
                                    vMailHashStr = vMailHashStr + p_objMail.Attachments.Count.ToString();
                                break;
                            
                            case "body":
                                if (!(String.IsNullOrEmpty(p_objMail.HTMLBody)))
                                    vMailHashStr = vMailHashStr + p_objMail.HTMLBody;
                                else
                                {
                                    if (p_objMail.ByteArrHtmlBody != null && p_objMail.ByteArrHtmlBody.Length > 0)
                                        vMailHashStr = vMailHashStr + Encoding.UTF8.GetString(p_objMail.ByteArrHtmlBody);
                                    else if (!(String.IsNullOrEmpty(p_objMail.RTFBody)))
                                        vMailHashStr = vMailHashStr + p_objMail.RTFBody;
                                    else if (!(String.IsNullOrEmpty(p_objMail.Body)))
                                        vMailHashStr = vMailHashStr + p_objMail.Body;
                                    else if (!(String.IsNullOrEmpty(p_objMail.BodyPrefix)))
                                        vMailHashStr = vMailHashStr + p_objMail.BodyPrefix;
                                }
                                break;
                            default:
                                try
                                {
                                    var type = p_objMail.GetType();
                                    if (type.GetProperty(property) != null)
                                    {
                                        var value = Convert.ToString(type.GetProperty(property).GetValue(p_objMail, null));
                                        if (!string.IsNullOrEmpty(value))
                                        {
                                            vMailHashStr = vMailHashStr + value;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.LogError("HashCodeCalculator", $"getMailHashCode: While reading property in default case : property is :{property}", ex);
                                }
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogError("HashCodeCalculator", "getMailHashCode in For each ", ex);
                    }
                }
                // Final SHA256 over the joined values; an empty join gives "".
                vMailHashStr = CreateSHA256Hash(vMailHashStr);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "getMailHash256Code in main", ex);
            }
            return vMailHashStr;
        }

        /// <summary>
        /// This method generates unique hash string for Document. It uses SHA1 for the hash string creation
        /// </summary>
        /// <param name="p_objMetaDataProperties"></param>
        /// <param name="MD5PropertyList"></param>
        /// <returns></returns>
        internal String GetDocumentSHA1HashCode(MetaDataProperties p_objMetaDataProperties, List<string> MD5PropertyList)
        {
            // SHA1 version of the list-driven document digest. Each named property is read by
            // exact-name reflection, non-empty values are joined without separators, and the join
            // is hashed once into 40 characters. A null list is logged, and the outer catch then
            // returns null.
            string vMailHashStr = null;

            try
            {
                if (MD5PropertyList == null)
                    m_objLogFile.LogError("HashCodeCalculator", "GetDocumentSHA1HashCode  : MD5PropertyList is null", "");
                foreach (string property in MD5PropertyList)
                {
                    try
                    { 
                                try
                                {
                                    var type = p_objMetaDataProperties.GetType();
                                    if (type.GetProperty(property) != null)
                                    {
                                        var value = Convert.ToString(type.GetProperty(property).GetValue(p_objMetaDataProperties, null));
                                        if (!string.IsNullOrEmpty(value))
                                        {
                                            vMailHashStr = vMailHashStr + value;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.LogError("HashCodeCalculator", $"GetDocumentSHA1HashCode : While reading property in default case : property is :{property}", ex);
                                }
                            
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogError("HashCodeCalculator", "GetDocumentSHA1HashCode in For each ", ex);
                    }
                }
                // An empty join returns "" rather than the digest of empty text.
                vMailHashStr = CreateSHA1Hash(vMailHashStr);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "GetDocumentSHA1HashCode in main", ex);
            }
            return vMailHashStr;
        }

        /// <summary>
        /// This method generates unique hash string for Document. It uses SHA256 for the hash string creation
        /// </summary>
        /// <param name="p_objMetaDataProperties"></param>
        /// <param name="MD5PropertyList"></param>
        /// <returns></returns>
        internal String GetDocumentSHA256HashCode(MetaDataProperties p_objMetaDataProperties, List<string> MD5PropertyList)
        {
            // SHA256 version of the list-driven document digest. Its flow matches
            // GetDocumentSHA1HashCode, and it returns 64 characters.
            string vMailHashStr = null;

            try
            {
                if (MD5PropertyList == null)
                    m_objLogFile.LogError("HashCodeCalculator", "GetDocumentSHA256HashCode  : MD5PropertyList is null", "");
                foreach (string property in MD5PropertyList)
                {
                    try
                    { 
                                try
                                {
                                    var type = p_objMetaDataProperties.GetType();
                                    if (type.GetProperty(property) != null)
                                    {
                                        var value = Convert.ToString(type.GetProperty(property).GetValue(p_objMetaDataProperties, null));
                                        if (!string.IsNullOrEmpty(value))
                                        {
                                            vMailHashStr = vMailHashStr + value;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.LogError("HashCodeCalculator", $"GetDocumentSHA256HashCode : While reading property in default case : property is :{property}", ex);
                                }
                             
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogError("HashCodeCalculator", "GetDocumentSHA256HashCode in For each ", ex);
                    }
                }
                vMailHashStr = CreateSHA256Hash(vMailHashStr);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "GetDocumentSHA256HashCode in main", ex);
            }
            return vMailHashStr;
        }

        /// <summary>
        /// This method generates unique hash string for mail . It uses SHA1 for the hash string creation
        /// </summary>
        /// <param name="p_objMail"></param>
        /// <returns>Mail Unique Hash Code</returns>
        internal string getMailSHA1HashCode(Mail p_objMail)
        {
            // SHA1 version of the fixed-field mail fingerprint. The field text is built exactly as
            // in getMailHashCode(Mail), while the body digest and the final digest use
            // CreateSHA1Hash. Failures are logged under the getMailHashCode tag.
            string vMailHashStr = string.Empty;

            string vSubject = string.Empty;
            string vSender = string.Empty;
            string vAttachmentName = string.Empty;
            string vTempBody = string.Empty;
            string vMailSentDateTimeFormated = string.Empty;
            try
            {
                #region Subject

                if (string.IsNullOrEmpty(p_objMail.Subject))
                {
                    vSubject = "";
                }
                else
                {
                    //Check if subject line has ap (') symbol, if yes the replace it with two ap symbols
                    vSubject = p_objMail.Subject;
                    vSubject = vSubject.Trim();
                    vSubject = vSubject.Replace("'", "''");
                }
                #endregion

                #region sender
                if (string.IsNullOrEmpty(p_objMail.SenderEmailAddress))
                {
                    vSender = "";
                }
                else
                {
                    vSender = p_objMail.SenderEmailAddress;
                    vSender = vSender.Replace("'", "''");
                }
                #endregion
                #region Creation Time  
                // Same createDateTime argument order and minute rule as the MD5 variant, so the
                // time field is identical across the three algorithms.
                vMailSentDateTimeFormated = createDateTime(p_objMail.ReceivedDateTime.Day,
                                                     p_objMail.ReceivedDateTime.Month,
                                                     p_objMail.ReceivedDateTime.Second,
                                                     p_objMail.ReceivedDateTime.Minute,
                                                     p_objMail.ReceivedDateTime.Hour,
                                                     p_objMail.ReceivedDateTime.Year
                                                    );

                #endregion
                #region Attachment Hash

                if (p_objMail.Attachments != null)
                {
                    for (int i = 0; i < p_objMail.Attachments.Count; i++)
                    {
                        vAttachmentName = vAttachmentName + p_objMail.Attachments[i].FileName + "-";
                    }
                }
                vAttachmentName = vAttachmentName.TrimEnd('-');

                #endregion

                #region Body Hash
                vMailHashStr = vSender.Trim() + "," + vSubject.Trim() + "," + vMailSentDateTimeFormated.Trim()
                                 + "," + p_objMail.AttachmentCount.ToString() + "," + vAttachmentName.Trim();
                // Null-only test in the order HTMLBody, Body, RTFBody, BodyPrefix, as in the MD5
                // variant.
                if (p_objMail.HTMLBody != null)
                {
                    vTempBody = p_objMail.HTMLBody.Trim();
                    vMailHashStr = vMailHashStr + CreateSHA1Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objMail.Body != null)
                {
                    vTempBody = p_objMail.Body.Trim();
                    vMailHashStr = vMailHashStr + CreateSHA1Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objMail.RTFBody != null)
                {
                    vTempBody = p_objMail.RTFBody.Trim();
                    vMailHashStr = vMailHashStr + CreateSHA1Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objMail.BodyPrefix != null)
                {
                    vTempBody = p_objMail.BodyPrefix.Trim();
                    vMailHashStr = vMailHashStr + CreateSHA1Hash(vTempBody);
                    vTempBody = null;
                }
                // Final SHA1 over the fields plus the 40-character body digest.
                vMailHashStr = CreateSHA1Hash(vMailHashStr);
                #endregion

            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "getMailHashCode", ex);
            }
            finally
            {
                vSubject = null;
                vSender = null;
                vMailSentDateTimeFormated = null;
                vAttachmentName = null;
                vTempBody = null;
            }
            return vMailHashStr;
        }

        /// <summary>
        /// This method generates unique hash string for mail . It uses SHA256 for the hash string creation
        /// </summary>
        /// <param name="p_objMail"></param>
        /// <returns>Mail Unique Hash Code</returns>
        internal string getMailSHA256HashCode(Mail p_objMail)
        {
            // SHA256 version of the fixed-field mail fingerprint, with 64-character body and final
            // digests. Failures are logged under the getMailHashCode tag.
            string vMailHashStr = string.Empty;

            string vSubject = string.Empty;
            string vSender = string.Empty;
            string vAttachmentName = string.Empty;
            string vTempBody = string.Empty;
            string vMailSentDateTimeFormated = string.Empty;
            try
            {
                #region Subject

                if (string.IsNullOrEmpty(p_objMail.Subject))
                {
                    vSubject = "";
                }
                else
                {
                    //Check if subject line has ap (') symbol, if yes the replace it with two ap symbols
                    vSubject = p_objMail.Subject;
                    vSubject = vSubject.Trim();
                    vSubject = vSubject.Replace("'", "''");
                }
                #endregion

                #region sender
                if (string.IsNullOrEmpty(p_objMail.SenderEmailAddress))
                {
                    vSender = "";
                }
                else
                {
                    vSender = p_objMail.SenderEmailAddress;
                    vSender = vSender.Replace("'", "''");
                }
                #endregion
                #region Creation Time  
                vMailSentDateTimeFormated = createDateTime(p_objMail.ReceivedDateTime.Day,
                                                     p_objMail.ReceivedDateTime.Month,
                                                     p_objMail.ReceivedDateTime.Second,
                                                     p_objMail.ReceivedDateTime.Minute,
                                                     p_objMail.ReceivedDateTime.Hour,
                                                     p_objMail.ReceivedDateTime.Year
                                                    );

                #endregion
                #region Attachment Hash

                if (p_objMail.Attachments != null)
                {
                    for (int i = 0; i < p_objMail.Attachments.Count; i++)
                    {
                        vAttachmentName = vAttachmentName + p_objMail.Attachments[i].FileName + "-";
                    }
                }
                vAttachmentName = vAttachmentName.TrimEnd('-');

                #endregion

                #region Body Hash
                vMailHashStr = vSender.Trim() + "," + vSubject.Trim() + "," + vMailSentDateTimeFormated.Trim()
                                 + "," + p_objMail.AttachmentCount.ToString() + "," + vAttachmentName.Trim();
                if (p_objMail.HTMLBody != null)
                {
                    vTempBody = p_objMail.HTMLBody.Trim();
                    vMailHashStr = vMailHashStr + CreateSHA256Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objMail.Body != null)
                {
                    vTempBody = p_objMail.Body.Trim();
                    vMailHashStr = vMailHashStr + CreateSHA256Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objMail.RTFBody != null)
                {
                    vTempBody = p_objMail.RTFBody.Trim();
                    vMailHashStr = vMailHashStr + CreateSHA256Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objMail.BodyPrefix != null)
                {
                    vTempBody = p_objMail.BodyPrefix.Trim();
                    vMailHashStr = vMailHashStr + CreateSHA256Hash(vTempBody);
                    vTempBody = null;
                }
                // Final SHA256 over the fields plus the 64-character body digest.
                vMailHashStr = CreateSHA256Hash(vMailHashStr);
                #endregion

            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "getMailHashCode", ex);
            }
            finally
            {
                vSubject = null;
                vSender = null;
                vMailSentDateTimeFormated = null;
                vAttachmentName = null;
                vTempBody = null;
            }
            return vMailHashStr;
        }

        /// <summary>
        /// This method generates basic properties in SHA1 form.
        /// </summary>
        /// <param name="p_objMetaDataProperties"></param>
        /// <returns> Basic Properties string</returns>
        internal string GetDocumentSHA1HashCode(MetaDataProperties p_objMetaDataProperties)
        {
            // SHA1 of the GetBasicProperty text; an empty basic string returns "".
            string vDocHashStr = string.Empty;
            try
            {
                vDocHashStr = GetBasicProperty(p_objMetaDataProperties);
                vDocHashStr = CreateSHA1Hash(vDocHashStr);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "GetDocumentSHA1HashCode", ex);
            }
            return vDocHashStr;
        }

        /// <summary>
        /// This method generates basic properties in SHA256 form.
        /// </summary>
        /// <param name="p_objMetaDataProperties"></param>
        /// <returns> Basic Properties string</returns>
        internal string GetDocumentSHA256HashCode(MetaDataProperties p_objMetaDataProperties)
        {
            // SHA256 of the GetBasicProperty text; an empty basic string returns "".
            string vDocHashStr = string.Empty;
            try
            {
                vDocHashStr = GetBasicProperty(p_objMetaDataProperties);
                vDocHashStr = CreateSHA256Hash(vDocHashStr);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "GetDocumentSHA256HashCode", ex);
            }
            return vDocHashStr;
        }

        #region CONTACT HASH CODE

        /// <summary>
        /// Builds a fixed-field MD5 fingerprint of a contact from sender, subject, location,
        /// birthday, categories, attachment count and dash-joined attachment names, then appends
        /// the MD5 of the trimmed body and hashes the whole. When Attachments is present, it writes
        /// Attachments.Count back into the contact's AttachmentCount, so calling it changes the
        /// object passed in. An exception returns the partial text held at that moment, which is ""
        /// before the fields are joined.
        /// </summary>
        internal string getContactHashCode(ContactItem p_objContact)
        {
            string vContactHashStr = string.Empty,
            vSubject = string.Empty,
            vSender = string.Empty,
            vLocation = string.Empty,
            vAttachmentName = string.Empty,
            vBirthday = string.Empty,
            vTempBody = string.Empty,
            vCategories = string.Empty;
            try
            {
                #region sender
                // Null and empty senders both become "".
                if (string.IsNullOrEmpty(p_objContact.SenderEmailAddress))
                {
                    vSender = "";
                }
                else
                {
                    vSender = p_objContact.SenderEmailAddress;
                    vSender = vSender.Trim();
                    vSender = vSender.Replace("'", "''");
                }
                #endregion

                #region subject
                if (string.IsNullOrEmpty(p_objContact.Subject))
                {
                    vSubject = "";
                }
                else
                {
                    vSubject = p_objContact.Subject;
                    vSubject = vSubject.Trim();
                    vSubject = vSubject.Replace("'", "''");
                }
                #endregion


                #region location
                if (string.IsNullOrEmpty(p_objContact.Location))
                {
                    vLocation = "";
                }
                else
                {
                    vLocation = p_objContact.Location;
                    vLocation = vLocation.Trim();
                    vLocation = vLocation.Replace("'", "''");
                }
                #endregion

                #region Attachment Hash

                if (p_objContact.Attachments != null)
                {
                    for (int i = 0; i < p_objContact.Attachments.Count; i++)
                    {
                        vAttachmentName = vAttachmentName + p_objContact.Attachments[i].FileName + "-";
                    }
                    // The count is stored on the contact before it is read into the joined text,
                    // so the digest uses the real number of attachments. When Attachments is null,
                    // the existing AttachmentCount value is used unchanged.
                    p_objContact.AttachmentCount = p_objContact.Attachments.Count;
                }

                #endregion
                #region Birthday
                // Only a birthday strictly between DateTime.MinValue and DateTime.MaxValue is
                // formatted. An unset value leaves the field empty, which puts ",," between
                // location and categories.
                if (p_objContact.Birthday > DateTime.MinValue && p_objContact.Birthday < DateTime.MaxValue)
                {
                    DateTime dtBirthday = p_objContact.Birthday;
                    // AddSeconds(0) returns the same instant, so the birthday's seconds pass
                    // through unchanged.
                    DateTime dtRoundOff = dtBirthday.AddSeconds(0);
                    // ANSIDateFormat takes year, month, day, hour, minute and second and pads each
                    // part after the year to two digits; month 5, day 7 and hour 0 give 05, 07 and
                    // 00. It applies no minute adjustment.
                    vBirthday = ANSIDateFormat(dtRoundOff.Year, dtRoundOff.Month, dtRoundOff.Day, dtRoundOff.Hour, dtRoundOff.Minute, dtRoundOff.Second, false);
                }
                #endregion
                #region Categories
                // Categories are not quote-doubled, unlike sender, subject and location.
                if (string.IsNullOrEmpty(p_objContact.Categories))
                {
                    vCategories = "";
                }
                else
                {
                    vCategories = p_objContact.Categories;
                }
                #endregion

                #region Hash String
                // Removes the trailing dashes left by the loop, so "card-" becomes "card".
                vAttachmentName = vAttachmentName.TrimEnd('-');
                // The seven fields are comma-joined. A contact with only subject Hi,
                // AttachmentCount 0 and no other fields gives ",Hi,,,,0," before the body digest
                // is added.
                vContactHashStr = vSender.Trim() + "," + vSubject.Trim() + "," + vLocation.Trim()
                                  + "," + vBirthday.Trim() + "," + vCategories.Trim()
                                  + "," + p_objContact.AttachmentCount.ToString() + "," + vAttachmentName.Trim();
                #endregion
                #region Body Hash
                // Null-only test in the order HTMLBody, Body, RTFBody; a contact with no body
                // appends nothing.
                if (p_objContact.HTMLBody != null)
                {
                    vTempBody = p_objContact.HTMLBody.Trim();
                    vContactHashStr = vContactHashStr + createMD5Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objContact.Body != null)
                {
                    vTempBody = p_objContact.Body.Trim();
                    vContactHashStr = vContactHashStr + createMD5Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objContact.RTFBody != null)
                {
                    vTempBody = p_objContact.RTFBody.Trim();
                    vContactHashStr = vContactHashStr + createMD5Hash(vTempBody);
                    vTempBody = null;
                }

                // Final MD5 over the fields plus the body digest.
                vContactHashStr = createMD5Hash(vContactHashStr);

                #endregion
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "getContactHashCode", ex);
            }
            return vContactHashStr;
        }

        /// <summary>
        /// SHA1 counterpart of getContactHashCode, with the same fields and the same write-back of
        /// AttachmentCount, and with 40-character body and final digests. Failures are logged under
        /// the getContactHashCode tag.
        /// </summary>
        internal string getContactSHA1HashCode(ContactItem p_objContact)
        {
            string vContactHashStr = string.Empty,
            vSubject = string.Empty,
            vSender = string.Empty,
            vLocation = string.Empty,
            vAttachmentName = string.Empty,
            vBirthday = string.Empty,
            vTempBody = string.Empty,
            vCategories = string.Empty;
            try
            {
                #region sender
                if (string.IsNullOrEmpty(p_objContact.SenderEmailAddress))
                {
                    vSender = "";
                }
                else
                {
                    vSender = p_objContact.SenderEmailAddress;
                    vSender = vSender.Trim();
                    vSender = vSender.Replace("'", "''");
                }
                #endregion

                #region subject
                if (string.IsNullOrEmpty(p_objContact.Subject))
                {
                    vSubject = "";
                }
                else
                {
                    vSubject = p_objContact.Subject;
                    vSubject = vSubject.Trim();
                    vSubject = vSubject.Replace("'", "''");
                }
                #endregion


                #region location
                if (string.IsNullOrEmpty(p_objContact.Location))
                {
                    vLocation = "";
                }
                else
                {
                    vLocation = p_objContact.Location;
                    vLocation = vLocation.Trim();
                    vLocation = vLocation.Replace("'", "''");
                }
                #endregion

                #region Attachment Hash

                if (p_objContact.Attachments != null)
                {
                    for (int i = 0; i < p_objContact.Attachments.Count; i++)
                    {
                        vAttachmentName = vAttachmentName + p_objContact.Attachments[i].FileName + "-";
                    }
                    // As in the MD5 variant, this updates the contact object passed in.
                    p_objContact.AttachmentCount = p_objContact.Attachments.Count;
                }

                #endregion
                #region Birthday
                if (p_objContact.Birthday > DateTime.MinValue && p_objContact.Birthday < DateTime.MaxValue)
                {
                    DateTime dtBirthday = p_objContact.Birthday;
                    DateTime dtRoundOff = dtBirthday.AddSeconds(0);
                    vBirthday = ANSIDateFormat(dtRoundOff.Year, dtRoundOff.Month, dtRoundOff.Day, dtRoundOff.Hour, dtRoundOff.Minute, dtRoundOff.Second, false);
                }
                #endregion
                #region Categories
                if (string.IsNullOrEmpty(p_objContact.Categories))
                {
                    vCategories = "";
                }
                else
                {
                    vCategories = p_objContact.Categories;
                }
                #endregion

                #region Hash String
                vAttachmentName = vAttachmentName.TrimEnd('-');
                vContactHashStr = vSender.Trim() + "," + vSubject.Trim() + "," + vLocation.Trim()
                                  + "," + vBirthday.Trim() + "," + vCategories.Trim()
                                  + "," + p_objContact.AttachmentCount.ToString() + "," + vAttachmentName.Trim();
                #endregion
                #region Body Hash
                if (p_objContact.HTMLBody != null)
                {
                    vTempBody = p_objContact.HTMLBody.Trim();
                    vContactHashStr = vContactHashStr + CreateSHA1Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objContact.Body != null)
                {
                    vTempBody = p_objContact.Body.Trim();
                    vContactHashStr = vContactHashStr + CreateSHA1Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objContact.RTFBody != null)
                {
                    vTempBody = p_objContact.RTFBody.Trim();
                    vContactHashStr = vContactHashStr + CreateSHA1Hash(vTempBody);
                    vTempBody = null;
                }

                // Final SHA1 over the fields plus the body digest.
                vContactHashStr = CreateSHA1Hash(vContactHashStr);

                #endregion
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "getContactHashCode", ex);
            }
            return vContactHashStr;
        }

        /// <summary>
        /// SHA256 counterpart of getContactHashCode, with the same fields and the same write-back
        /// of AttachmentCount, and with 64-character body and final digests. Failures are logged
        /// under the getContactHashCode tag.
        /// </summary>
        internal string getContactSHA256HashCode(ContactItem p_objContact)
        {
            string vContactHashStr = string.Empty,
            vSubject = string.Empty,
            vSender = string.Empty,
            vLocation = string.Empty,
            vAttachmentName = string.Empty,
            vBirthday = string.Empty,
            vTempBody = string.Empty,
            vCategories = string.Empty;
            try
            {
                #region sender
                if (string.IsNullOrEmpty(p_objContact.SenderEmailAddress))
                {
                    vSender = "";
                }
                else
                {
                    vSender = p_objContact.SenderEmailAddress;
                    vSender = vSender.Trim();
                    vSender = vSender.Replace("'", "''");
                }
                #endregion

                #region subject
                if (string.IsNullOrEmpty(p_objContact.Subject))
                {
                    vSubject = "";
                }
                else
                {
                    vSubject = p_objContact.Subject;
                    vSubject = vSubject.Trim();
                    vSubject = vSubject.Replace("'", "''");
                }
                #endregion


                #region location
                if (string.IsNullOrEmpty(p_objContact.Location))
                {
                    vLocation = "";
                }
                else
                {
                    vLocation = p_objContact.Location;
                    vLocation = vLocation.Trim();
                    vLocation = vLocation.Replace("'", "''");
                }
                #endregion

                #region Attachment Hash

                if (p_objContact.Attachments != null)
                {
                    for (int i = 0; i < p_objContact.Attachments.Count; i++)
                    {
                        vAttachmentName = vAttachmentName + p_objContact.Attachments[i].FileName + "-";
                    }
                    // As in the other contact variants, this updates the contact object passed in.
                    p_objContact.AttachmentCount = p_objContact.Attachments.Count;
                }

                #endregion
                #region Birthday
                if (p_objContact.Birthday > DateTime.MinValue && p_objContact.Birthday < DateTime.MaxValue)
                {
                    DateTime dtBirthday = p_objContact.Birthday;
                    DateTime dtRoundOff = dtBirthday.AddSeconds(0);
                    vBirthday = ANSIDateFormat(dtRoundOff.Year, dtRoundOff.Month, dtRoundOff.Day, dtRoundOff.Hour, dtRoundOff.Minute, dtRoundOff.Second, false);
                }
                #endregion
                #region Categories
                if (string.IsNullOrEmpty(p_objContact.Categories))
                {
                    vCategories = "";
                }
                else
                {
                    vCategories = p_objContact.Categories;
                }
                #endregion

                #region Hash String
                vAttachmentName = vAttachmentName.TrimEnd('-');
                vContactHashStr = vSender.Trim() + "," + vSubject.Trim() + "," + vLocation.Trim()
                                  + "," + vBirthday.Trim() + "," + vCategories.Trim()
                                  + "," + p_objContact.AttachmentCount.ToString() + "," + vAttachmentName.Trim();
                #endregion
                #region Body Hash
                if (p_objContact.HTMLBody != null)
                {
                    vTempBody = p_objContact.HTMLBody.Trim();
                    vContactHashStr = vContactHashStr + CreateSHA256Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objContact.Body != null)
                {
                    vTempBody = p_objContact.Body.Trim();
                    vContactHashStr = vContactHashStr + CreateSHA256Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objContact.RTFBody != null)
                {
                    vTempBody = p_objContact.RTFBody.Trim();
                    vContactHashStr = vContactHashStr + CreateSHA256Hash(vTempBody);
                    vTempBody = null;
                }

                // Final SHA256 over the fields plus the body digest.
                vContactHashStr = CreateSHA256Hash(vContactHashStr);

                #endregion
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "getContactHashCode", ex);
            }
            return vContactHashStr;
        }


        #endregion CONTACT HASH CODE

        #region CALENDER HASH CODE

        /// <summary>
        /// Joins location, formatted start time and trimmed subject with commas and returns that
        /// text itself; no hash function is applied here. The location is quote-doubled but not
        /// trimmed, while the subject is both. An exception returns "".
        /// </summary>
        internal string getCalenderHashCode(AppointmentItem p_objCalender)
        {
            string vSubject = null;
            string vLocation = null;
            string vCalenderCompleteStr = "";
            string vStartDateFormatted = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(p_objCalender.Subject))
                {
                    vSubject = "";
                }
                else
                {
                    vSubject = p_objCalender.Subject;
                    vSubject = vSubject.Trim();
                    vSubject = vSubject.Replace("'", "''");
                }
                if (string.IsNullOrEmpty(p_objCalender.Location))
                {
                    vLocation = "";
                }
                else
                {
                    vLocation = p_objCalender.Location;
                    vLocation = vLocation.Replace("'", "''");
                }
                // Start is formatted without the MinValue and MaxValue check that the contact and
                // task methods apply, so an unset start still yields a full timestamp string.
                DateTime dtStartTime = p_objCalender.Start;
                vStartDateFormatted = ANSIDateFormat(dtStartTime.Year, dtStartTime.Month, dtStartTime.Day, dtStartTime.Hour, dtStartTime.Minute, dtStartTime.Second, false);
                // Location "Room 4" and subject " Sync " give "Room 4,T,Sync", where T is the
                // formatted start. A location with leading spaces keeps them.
                vCalenderCompleteStr = vLocation + "," +
                     vStartDateFormatted + "," + vSubject.Trim();

            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "getCalenderHashCode", ex);
            }
            return vCalenderCompleteStr;
        }

        #endregion CALENDER HASH CODE

        #region JOURNAL HASH CODE

        /// <summary>
        /// Builds the MD5 of subject, categories, journal type and start time joined by commas,
        /// with no separate body digest. The subject is quote-doubled and trimmed at the join,
        /// categories are used untrimmed, the type is trimmed, and the start time is always
        /// formatted. An exception returns the partial text, which is "" before the join.
        /// </summary>
        internal string getJournalHashCode(JournalItem p_objJournal)
        {
            string vJournalHashStr = string.Empty, vSubject = string.Empty,
                vStartDateFormatted = string.Empty, vCategories = string.Empty,
                vJournalType = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(p_objJournal.Subject))
                {
                    vSubject = "";
                }
                else
                {
                    vSubject = p_objJournal.Subject;
                    vSubject = vSubject.Replace("'", "''");
                }
                if (string.IsNullOrEmpty(p_objJournal.Type))
                {
                    vJournalType = "";
                }
                else
                {
                    vJournalType = p_objJournal.Type;
                }
                DateTime dtStartTime = p_objJournal.Start;
                // AddSeconds(0) leaves the value unchanged, so the seconds are written exactly as
                // stored.
                DateTime dtRoundOff = dtStartTime.AddSeconds(0);
                vStartDateFormatted = ANSIDateFormat(dtRoundOff.Year, dtRoundOff.Month, dtRoundOff.Day, dtRoundOff.Hour, dtRoundOff.Minute, dtRoundOff.Second, false);
                if (string.IsNullOrEmpty(p_objJournal.Categories))
                {
                    vCategories = "";
                }
                else
                {
                    vCategories = p_objJournal.Categories;
                }

                // A journal with subject Call, no categories and type Phone gives "Call,,Phone,T",
                // where T is the formatted start.
                vJournalHashStr = vSubject.Trim() + "," + vCategories + "," + vJournalType.Trim() + "," +
                                vStartDateFormatted;
                // Produces 32 uppercase hexadecimal characters, or "" if the joined text were
                // empty.
                vJournalHashStr = createMD5Hash(vJournalHashStr);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "getJournalHashCode", ex);
            }
            return vJournalHashStr;
        }

        /// <summary>
        /// SHA1 counterpart of getJournalHashCode over the same four-field text, returning 40
        /// characters.
        /// </summary>
        internal string getJournalSHA1HashCode(JournalItem p_objJournal)
        {
            string vJournalHashStr = string.Empty, vSubject = string.Empty,
                vStartDateFormatted = string.Empty, vCategories = string.Empty,
                vJournalType = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(p_objJournal.Subject))
                {
                    vSubject = "";
                }
                else
                {
                    vSubject = p_objJournal.Subject;
                    vSubject = vSubject.Replace("'", "''");
                }
                if (string.IsNullOrEmpty(p_objJournal.Type))
                {
                    vJournalType = "";
                }
                else
                {
                    vJournalType = p_objJournal.Type;
                }
                DateTime dtStartTime = p_objJournal.Start;
                DateTime dtRoundOff = dtStartTime.AddSeconds(0);
                vStartDateFormatted = ANSIDateFormat(dtRoundOff.Year, dtRoundOff.Month, dtRoundOff.Day, dtRoundOff.Hour, dtRoundOff.Minute, dtRoundOff.Second, false);
                if (string.IsNullOrEmpty(p_objJournal.Categories))
                {
                    vCategories = "";
                }
                else
                {
                    vCategories = p_objJournal.Categories;
                }

                vJournalHashStr = vSubject.Trim() + "," + vCategories + "," + vJournalType.Trim() + "," +
                                vStartDateFormatted;
                vJournalHashStr = CreateSHA1Hash(vJournalHashStr);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "getJournalSHA1HashCode", ex);
            }
            return vJournalHashStr;
        }

        /// <summary>
        /// SHA256 counterpart of getJournalHashCode over the same four-field text, returning 64
        /// characters.
        /// </summary>
        internal string getJournalSHA256HashCode(JournalItem p_objJournal)
        {
            string vJournalHashStr = string.Empty, vSubject = string.Empty,
                vStartDateFormatted = string.Empty, vCategories = string.Empty,
                vJournalType = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(p_objJournal.Subject))
                {
                    vSubject = "";
                }
                else
                {
                    vSubject = p_objJournal.Subject;
                    vSubject = vSubject.Replace("'", "''");
                }
                if (string.IsNullOrEmpty(p_objJournal.Type))
                {
                    vJournalType = "";
                }
                else
                {
                    vJournalType = p_objJournal.Type;
                }
                DateTime dtStartTime = p_objJournal.Start;
                DateTime dtRoundOff = dtStartTime.AddSeconds(0);
                vStartDateFormatted = ANSIDateFormat(dtRoundOff.Year, dtRoundOff.Month, dtRoundOff.Day, dtRoundOff.Hour, dtRoundOff.Minute, dtRoundOff.Second, false);
                if (string.IsNullOrEmpty(p_objJournal.Categories))
                {
                    vCategories = "";
                }
                else
                {
                    vCategories = p_objJournal.Categories;
                }
                
                vJournalHashStr = vSubject.Trim() + "," + vCategories + "," + vJournalType.Trim() + "," +
                                vStartDateFormatted;
                vJournalHashStr = CreateSHA256Hash(vJournalHashStr);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "getJournalSHA256HashCode", ex);
            }
            return vJournalHashStr;
        }

        #endregion JOURNAL HASH CODE

        #region TASK HASH CODE

        /// <summary>
        /// Builds a fixed-field MD5 fingerprint of a task from subject, categories, owner, start,
        /// due date and, when Attachments exists, the dash-suffixed attachment names and their
        /// count. Leading and trailing commas are then trimmed, the MD5 of the trimmed body is
        /// appended, and the whole is hashed again. Start and due dates are formatted only when
        /// strictly between DateTime.MinValue and DateTime.MaxValue.
        /// </summary>
        internal string getTaskHashCode(TaskItem p_objTask)
        {
            string vTaskHashStr = string.Empty, vTempBody = string.Empty;
            string vSubject = string.Empty,
                    vCategories = string.Empty,
                    vOwner = string.Empty,
                    vEndTimeFormatted = string.Empty,
                    vStartTimeFormatted = string.Empty,
                    vAttachmentName = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(p_objTask.Subject))
                {
                    vSubject = "";
                }
                else
                {
                    vSubject = p_objTask.Subject;
                    vSubject = vSubject.Replace("'", "''");
                }
                if (string.IsNullOrEmpty(p_objTask.Categories))
                {
                    vCategories = "";
                }
                else
                {
                    vCategories = p_objTask.Categories;
                }
                if (string.IsNullOrEmpty(p_objTask.Owner))
                {
                    vOwner = "";
                }
                else
                {
                    vOwner = p_objTask.Owner;
                }
                // An unset start leaves its field empty.
                if (p_objTask.StartDate > DateTime.MinValue && p_objTask.StartDate < DateTime.MaxValue)
                {
                    DateTime dtStartTime = p_objTask.StartDate;
                    DateTime dtRoundOff = dtStartTime.AddSeconds(0);
                    vStartTimeFormatted = ANSIDateFormat(dtRoundOff.Year, dtRoundOff.Month, dtRoundOff.Day, dtRoundOff.Hour, dtRoundOff.Minute, dtRoundOff.Second, false);
                }
                if (p_objTask.EndDate > DateTime.MinValue && p_objTask.EndDate < DateTime.MaxValue)
                {
                    DateTime dtDueByDate = p_objTask.EndDate;
                    DateTime dtRoundOff = dtDueByDate.AddSeconds(0);
                    vEndTimeFormatted = ANSIDateFormat(dtRoundOff.Year, dtRoundOff.Month, dtRoundOff.Day, dtRoundOff.Hour, dtRoundOff.Minute, dtRoundOff.Second, false);
                }
                vAttachmentName = "";
                if (p_objTask.Attachments != null)
                {
                    for (int i = 0; i < p_objTask.Attachments.Count; i++)
                    {
                        // Each name keeps its trailing "-". Unlike the mail and contact methods,
                        // no TrimEnd follows, so "a.txt" alone becomes "a.txt-".
                        vAttachmentName = vAttachmentName + p_objTask.Attachments[i].FileName + "-";
                    }
                    // The count is taken from Attachments.Count here. One attachment "a.txt" on a
                    // task with only subject Fix gives "Fix,,,,,a.txt-,1".
                    vTaskHashStr = vSubject.Trim() + "," + vCategories.Trim() + "," + vOwner.Trim() + "," +
                        vStartTimeFormatted + "," + vEndTimeFormatted + "," + vAttachmentName + "," +
                        p_objTask.Attachments.Count;
                }
                else
                {
                    // Without an attachment collection, the text ends with a comma and has no
                    // count field.
                    vTaskHashStr = vSubject.Trim() + "," + vCategories.Trim() + "," + vOwner.Trim() + "," +
                             vStartTimeFormatted + "," + vEndTimeFormatted + ",";
                }
                // Trim(',') strips every leading and trailing comma, so "Call,,,,," becomes "Call"
                // and ",,Ann,,," becomes "Ann". Empty fields at the ends disappear, while inner
                // empty fields stay.
                vTaskHashStr = vTaskHashStr.Trim(',');
                #region Body Hash
                // Body order is HTMLBody, Body, RTFBody with a null-only test; the digest is
                // appended directly after the trimmed field text.
                if (p_objTask.HTMLBody != null)
                {
                    vTempBody = p_objTask.HTMLBody.Trim();
                    vTaskHashStr = vTaskHashStr + createMD5Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objTask.Body != null)
                {
                    vTempBody = p_objTask.Body.Trim();
                    vTaskHashStr = vTaskHashStr + createMD5Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objTask.RTFBody != null)
                {
                    vTempBody = p_objTask.RTFBody.Trim();
                    vTaskHashStr = vTaskHashStr + createMD5Hash(vTempBody);
                    vTempBody = null;
                }

                // Final MD5 over the trimmed fields plus the body digest.
                vTaskHashStr = createMD5Hash(vTaskHashStr);

                #endregion
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "getTaskHashCode", ex);
            }
            return vTaskHashStr;
        }

        /// <summary>
        /// SHA1 counterpart of getTaskHashCode over the same field text, with 40-character body and
        /// final digests. Failures are logged under the getTaskHashCode tag.
        /// </summary>
        internal string getTaskSHA1HashCode(TaskItem p_objTask)
        {
            string vTaskHashStr = string.Empty, vTempBody = string.Empty;
            string vSubject = string.Empty,
                    vCategories = string.Empty,
                    vOwner = string.Empty,
                    vEndTimeFormatted = string.Empty,
                    vStartTimeFormatted = string.Empty,
                    vAttachmentName = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(p_objTask.Subject))
                {
                    vSubject = "";
                }
                else
                {
                    vSubject = p_objTask.Subject;
                    vSubject = vSubject.Replace("'", "''");
                }
                if (string.IsNullOrEmpty(p_objTask.Categories))
                {
                    vCategories = "";
                }
                else
                {
                    vCategories = p_objTask.Categories;
                }
                if (string.IsNullOrEmpty(p_objTask.Owner))
                {
                    vOwner = "";
                }
                else
                {
                    vOwner = p_objTask.Owner;
                }
                if (p_objTask.StartDate > DateTime.MinValue && p_objTask.StartDate < DateTime.MaxValue)
                {
                    DateTime dtStartTime = p_objTask.StartDate;
                    DateTime dtRoundOff = dtStartTime.AddSeconds(0);
                    vStartTimeFormatted = ANSIDateFormat(dtRoundOff.Year, dtRoundOff.Month, dtRoundOff.Day, dtRoundOff.Hour, dtRoundOff.Minute, dtRoundOff.Second, false);
                }
                if (p_objTask.EndDate > DateTime.MinValue && p_objTask.EndDate < DateTime.MaxValue)
                {
                    DateTime dtDueByDate = p_objTask.EndDate;
                    DateTime dtRoundOff = dtDueByDate.AddSeconds(0);
                    vEndTimeFormatted = ANSIDateFormat(dtRoundOff.Year, dtRoundOff.Month, dtRoundOff.Day, dtRoundOff.Hour, dtRoundOff.Minute, dtRoundOff.Second, false);
                }
                vAttachmentName = "";
                if (p_objTask.Attachments != null)
                {
                    for (int i = 0; i < p_objTask.Attachments.Count; i++)
                    {
                        vAttachmentName = vAttachmentName + p_objTask.Attachments[i].FileName + "-";
                    }
                    vTaskHashStr = vSubject.Trim() + "," + vCategories.Trim() + "," + vOwner.Trim() + "," +
                        vStartTimeFormatted + "," + vEndTimeFormatted + "," + vAttachmentName + "," +
                        p_objTask.Attachments.Count;
                }
                else
                {
                    vTaskHashStr = vSubject.Trim() + "," + vCategories.Trim() + "," + vOwner.Trim() + "," +
                             vStartTimeFormatted + "," + vEndTimeFormatted + ",";
                }
                // Same comma trimming as the MD5 variant, so both variants hash identical field
                // text.
                vTaskHashStr = vTaskHashStr.Trim(',');
                #region Body Hash
                if (p_objTask.HTMLBody != null)
                {
                    vTempBody = p_objTask.HTMLBody.Trim();
                    vTaskHashStr = vTaskHashStr + CreateSHA1Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objTask.Body != null)
                {
                    vTempBody = p_objTask.Body.Trim();
                    vTaskHashStr = vTaskHashStr + CreateSHA1Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objTask.RTFBody != null)
                {
                    vTempBody = p_objTask.RTFBody.Trim();
                    vTaskHashStr = vTaskHashStr + CreateSHA1Hash(vTempBody);
                    vTempBody = null;
                }

                vTaskHashStr = CreateSHA1Hash(vTaskHashStr);

                #endregion
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "getTaskHashCode", ex);
            }
            return vTaskHashStr;
        }

        /// <summary>
        /// SHA256 counterpart of getTaskHashCode over the same field text, with 64-character body
        /// and final digests. Failures are logged under the getTaskHashCode tag.
        /// </summary>
        internal string getTaskSHA256HashCode(TaskItem p_objTask)
        {
            string vTaskHashStr = string.Empty, vTempBody = string.Empty;
            string vSubject = string.Empty,
                    vCategories = string.Empty,
                    vOwner = string.Empty,
                    vEndTimeFormatted = string.Empty,
                    vStartTimeFormatted = string.Empty,
                    vAttachmentName = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(p_objTask.Subject))
                {
                    vSubject = "";
                }
                else
                {
                    vSubject = p_objTask.Subject;
                    vSubject = vSubject.Replace("'", "''");
                }
                if (string.IsNullOrEmpty(p_objTask.Categories))
                {
                    vCategories = "";
                }
                else
                {
                    vCategories = p_objTask.Categories;
                }
                if (string.IsNullOrEmpty(p_objTask.Owner))
                {
                    vOwner = "";
                }
                else
                {
                    vOwner = p_objTask.Owner;
                }
                if (p_objTask.StartDate > DateTime.MinValue && p_objTask.StartDate < DateTime.MaxValue)
                {
                    DateTime dtStartTime = p_objTask.StartDate;
                    DateTime dtRoundOff = dtStartTime.AddSeconds(0);
                    vStartTimeFormatted = ANSIDateFormat(dtRoundOff.Year, dtRoundOff.Month, dtRoundOff.Day, dtRoundOff.Hour, dtRoundOff.Minute, dtRoundOff.Second, false);
                }
                if (p_objTask.EndDate > DateTime.MinValue && p_objTask.EndDate < DateTime.MaxValue)
                {
                    DateTime dtDueByDate = p_objTask.EndDate;
                    DateTime dtRoundOff = dtDueByDate.AddSeconds(0);
                    vEndTimeFormatted = ANSIDateFormat(dtRoundOff.Year, dtRoundOff.Month, dtRoundOff.Day, dtRoundOff.Hour, dtRoundOff.Minute, dtRoundOff.Second, false);
                }
                vAttachmentName = "";
                if (p_objTask.Attachments != null)
                {
                    for (int i = 0; i < p_objTask.Attachments.Count; i++)
                    {
                        vAttachmentName = vAttachmentName + p_objTask.Attachments[i].FileName + "-";
                    }
                    vTaskHashStr = vSubject.Trim() + "," + vCategories.Trim() + "," + vOwner.Trim() + "," +
                        vStartTimeFormatted + "," + vEndTimeFormatted + "," + vAttachmentName + "," +
                        p_objTask.Attachments.Count;
                }
                else
                {
                    vTaskHashStr = vSubject.Trim() + "," + vCategories.Trim() + "," + vOwner.Trim() + "," +
                             vStartTimeFormatted + "," + vEndTimeFormatted + ",";
                }
                // Same comma trimming as the MD5 and SHA1 variants.
                vTaskHashStr = vTaskHashStr.Trim(',');
                #region Body Hash
                if (p_objTask.HTMLBody != null)
                {
                    vTempBody = p_objTask.HTMLBody.Trim();
                    vTaskHashStr = vTaskHashStr + CreateSHA256Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objTask.Body != null)
                {
                    vTempBody = p_objTask.Body.Trim();
                    vTaskHashStr = vTaskHashStr + CreateSHA256Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objTask.RTFBody != null)
                {
                    vTempBody = p_objTask.RTFBody.Trim();
                    vTaskHashStr = vTaskHashStr + CreateSHA256Hash(vTempBody);
                    vTempBody = null;
                }

                vTaskHashStr = CreateSHA256Hash(vTaskHashStr);

                #endregion
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "getTaskHashCode", ex);
            }
            return vTaskHashStr;
        }
        #endregion TASK HASH CODE

        #region NOTES HASH CODE
        /// <summary>
        /// Builds a fixed-field MD5 fingerprint of a note from subject, categories, creation time
        /// and last-modification time joined by commas, with leading and trailing commas trimmed.
        /// It then appends the MD5 of the trimmed body and hashes the whole. A time outside the
        /// open range between DateTime.MinValue and DateTime.MaxValue leaves its field empty.
        /// </summary>
        internal string getNoteHashCode(NoteItem p_objNote)
        {
            string vNoteHashStr = string.Empty,
                vCreateTime = string.Empty,
            vModTime = string.Empty, vTempBody = string.Empty,
            vSubject = string.Empty, vCategories = string.Empty;

            try
            {
                #region subject
                if (string.IsNullOrEmpty(p_objNote.Subject))
                {
                    vSubject = "";
                }
                else
                {
                    vSubject = p_objNote.Subject;
                    vSubject = vSubject.Replace("'", "''");
                }
                #endregion

                // Only a creation time strictly inside the DateTime range is formatted, with
                // two-digit parts after the year.
                if (p_objNote.CreationTime > DateTime.MinValue && p_objNote.CreationTime < DateTime.MaxValue)
                {
                    vCreateTime = p_objNote.CreationTime.ToString();
                    vCreateTime = ANSIDateFormat(p_objNote.CreationTime.Year, p_objNote.CreationTime.Month, p_objNote.CreationTime.Day, p_objNote.CreationTime.Hour, p_objNote.CreationTime.Minute, p_objNote.CreationTime.Second, false);
                }
                else
                {vCreateTime = "";}
                if (p_objNote.LastModificationTime > DateTime.MinValue && p_objNote.LastModificationTime < DateTime.MaxValue)
                {
                    vModTime = p_objNote.LastModificationTime.ToString();
                    vModTime = ANSIDateFormat(p_objNote.LastModificationTime.Year, p_objNote.LastModificationTime.Month, p_objNote.LastModificationTime.Day, p_objNote.LastModificationTime.Hour, p_objNote.LastModificationTime.Minute, p_objNote.LastModificationTime.Second, false);
                }
                else
                {vModTime = "";}

                #region Categories
                if (string.IsNullOrEmpty(p_objNote.Categories))
                {
                    vCategories = "";
                }
                else
                {
                    vCategories = p_objNote.Categories;
                }
                #endregion

                // Categories are added untrimmed and not quote-doubled, while the subject is
                // quote-doubled and trimmed here.
                vNoteHashStr = vSubject.Trim() + "," + vCategories + "," + vCreateTime + "," + vModTime;
                // With an empty subject and no categories, ",,C,M" trims to "C,M", where C and M
                // are the formatted times.
                vNoteHashStr = vNoteHashStr.Trim(',');
                #region Body Hash
                if (p_objNote.HTMLBody != null)
                {
                    vTempBody = p_objNote.HTMLBody.Trim();
                    vNoteHashStr = vNoteHashStr + createMD5Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objNote.Body != null)
                {
                    vTempBody = p_objNote.Body.Trim();
                    vNoteHashStr = vNoteHashStr + createMD5Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objNote.RTFBody != null)
                {
                    vTempBody = p_objNote.RTFBody.Trim();
                    vNoteHashStr = vNoteHashStr + createMD5Hash(vTempBody);
                    vTempBody = null;
                }

                // Final MD5 over the note text plus the body digest.
                vNoteHashStr = createMD5Hash(vNoteHashStr);

                #endregion
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "getNoteHashCode", ex);
            }
            return vNoteHashStr;
        }

        /// <summary>
        /// SHA1 counterpart of getNoteHashCode over the same four-field text, with 40-character
        /// body and final digests.
        /// </summary>
        internal string getNotesSHA1HashCode(NoteItem p_objNote)
        {
            string vNoteHashStr = string.Empty,
                vCreateTime = string.Empty,
            vModTime = string.Empty, vTempBody = string.Empty,
            vSubject = string.Empty, vCategories = string.Empty;

            try
            {
                #region subject
                if (string.IsNullOrEmpty(p_objNote.Subject))
                {
                    vSubject = "";
                }
                else
                {
                    vSubject = p_objNote.Subject;
                    vSubject = vSubject.Replace("'", "''");
                }
                #endregion

                if (p_objNote.CreationTime > DateTime.MinValue && p_objNote.CreationTime < DateTime.MaxValue)
                {
                    vCreateTime = p_objNote.CreationTime.ToString();
                    vCreateTime = ANSIDateFormat(p_objNote.CreationTime.Year, p_objNote.CreationTime.Month, p_objNote.CreationTime.Day, p_objNote.CreationTime.Hour, p_objNote.CreationTime.Minute, p_objNote.CreationTime.Second, false);
                }
                else
                { vCreateTime = ""; }
                if (p_objNote.LastModificationTime > DateTime.MinValue && p_objNote.LastModificationTime < DateTime.MaxValue)
                {
                    vModTime = p_objNote.LastModificationTime.ToString();
                    vModTime = ANSIDateFormat(p_objNote.LastModificationTime.Year, p_objNote.LastModificationTime.Month, p_objNote.LastModificationTime.Day, p_objNote.LastModificationTime.Hour, p_objNote.LastModificationTime.Minute, p_objNote.LastModificationTime.Second, false);
                }
                else
                { vModTime = ""; }

                #region Categories
                if (string.IsNullOrEmpty(p_objNote.Categories))
                {
                    vCategories = "";
                }
                else
                {
                    vCategories = p_objNote.Categories;
                }
                #endregion

                vNoteHashStr = vSubject.Trim() + "," + vCategories + "," + vCreateTime + "," + vModTime;
                // Same comma trimming as the MD5 variant.
                vNoteHashStr = vNoteHashStr.Trim(',');
                #region Body Hash
                if (p_objNote.HTMLBody != null)
                {
                    vTempBody = p_objNote.HTMLBody.Trim();
                    vNoteHashStr = vNoteHashStr + CreateSHA1Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objNote.Body != null)
                {
                    vTempBody = p_objNote.Body.Trim();
                    vNoteHashStr = vNoteHashStr + CreateSHA1Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objNote.RTFBody != null)
                {
                    vTempBody = p_objNote.RTFBody.Trim();
                    vNoteHashStr = vNoteHashStr + CreateSHA1Hash(vTempBody);
                    vTempBody = null;
                }

                vNoteHashStr = CreateSHA1Hash(vNoteHashStr);

                #endregion
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "getNotesSHA1HashCode", ex);
            }
            return vNoteHashStr;
        }

        /// <summary>
        /// SHA256 counterpart of getNoteHashCode over the same four-field text, with 64-character
        /// body and final digests.
        /// </summary>
        internal string getNotesSHA256HashCode(NoteItem p_objNote)
        {
            string vNoteHashStr = string.Empty,
                vCreateTime = string.Empty,
            vModTime = string.Empty, vTempBody = string.Empty,
            vSubject = string.Empty, vCategories = string.Empty;

            try
            {
                #region subject
                if (string.IsNullOrEmpty(p_objNote.Subject))
                {
                    vSubject = "";
                }
                else
                {
                    vSubject = p_objNote.Subject;
                    vSubject = vSubject.Replace("'", "''");
                }
                #endregion

                if (p_objNote.CreationTime > DateTime.MinValue && p_objNote.CreationTime < DateTime.MaxValue)
                {
                    vCreateTime = p_objNote.CreationTime.ToString();
                    vCreateTime = ANSIDateFormat(p_objNote.CreationTime.Year, p_objNote.CreationTime.Month, p_objNote.CreationTime.Day, p_objNote.CreationTime.Hour, p_objNote.CreationTime.Minute, p_objNote.CreationTime.Second, false);
                }
                else
                { vCreateTime = ""; }
                if (p_objNote.LastModificationTime > DateTime.MinValue && p_objNote.LastModificationTime < DateTime.MaxValue)
                {
                    vModTime = p_objNote.LastModificationTime.ToString();
                    vModTime = ANSIDateFormat(p_objNote.LastModificationTime.Year, p_objNote.LastModificationTime.Month, p_objNote.LastModificationTime.Day, p_objNote.LastModificationTime.Hour, p_objNote.LastModificationTime.Minute, p_objNote.LastModificationTime.Second, false);
                }
                else
                { vModTime = ""; }

                #region Categories
                if (string.IsNullOrEmpty(p_objNote.Categories))
                {
                    vCategories = "";
                }
                else
                {
                    vCategories = p_objNote.Categories;
                }
                #endregion

                vNoteHashStr = vSubject.Trim() + "," + vCategories + "," + vCreateTime + "," + vModTime;
                // Same comma trimming as the MD5 and SHA1 variants.
                vNoteHashStr = vNoteHashStr.Trim(',');
                #region Body Hash
                if (p_objNote.HTMLBody != null)
                {
                    vTempBody = p_objNote.HTMLBody.Trim();
                    vNoteHashStr = vNoteHashStr + CreateSHA256Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objNote.Body != null)
                {
                    vTempBody = p_objNote.Body.Trim();
                    vNoteHashStr = vNoteHashStr + CreateSHA256Hash(vTempBody);
                    vTempBody = null;
                }
                else if (p_objNote.RTFBody != null)
                {
                    vTempBody = p_objNote.RTFBody.Trim();
                    vNoteHashStr = vNoteHashStr + CreateSHA256Hash(vTempBody);
                    vTempBody = null;
                }

                vNoteHashStr = CreateSHA256Hash(vNoteHashStr);

                #endregion
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "getNotesSHA256HashCode", ex);
            }
            return vNoteHashStr;
        }
        #endregion NOTES HASH CODE

        /// <summary>
        /// This method concatenates the date elements to make a single date and time string.
        /// </summary>
        /// <param name="p_iDay"></param>
        /// <param name="p_iMonth"></param>
        /// <param name="p_iSec"></param>
        /// <param name="p_iMin"></param>
        /// <param name="p_iHr"></param>
        /// <param name="p_iYear"></param>
        /// <returns></returns>
        private string createDateTime(int p_iDay, int p_iMonth, int p_iSec, int p_iMin, int p_iHr, int p_iYear)
        {
            // Formats date parts as year-month-day hour:minute:second, with two-digit month, day,
            // hour, minute and second and an unpadded year. When the seconds are zero and the
            // minute is positive, the minute is lowered by one: hour 10, minute 30, second 0
            // prints as 10:29:00, while hour 10, minute 0, second 0 stays 10:00:00. Every
            // fixed-field mail, appointment and document fingerprint depends on this exact output.
            int iDay = 0; int iMonth = 0; int iSec = 0; int iMin = 0; int iHr = 0; int vSecTemp = 0;
            string strDay = null; string strMonth = null; string strSec = null; string strMin = null; string strHr = null;
            string vRetCreateTimeStr = null;
            string vTempYear = null;
            try
            {
                iDay = p_iDay;
                iMonth = p_iMonth;
                iSec = p_iSec;
                iMin = p_iMin;
                iHr = p_iHr;
                vTempYear = p_iYear.ToString();
                // Positive seconds below ten get a leading zero, so 5 becomes 05.
                if (iSec > 0)
                {
                    vSecTemp = iSec;
                    if (vSecTemp < 10)
                    { strSec = "0" + vSecTemp.ToString(); }
                    else { strSec = vSecTemp.ToString(); }
                }
                else
                {
                    vSecTemp = iSec;
                    // The minute is lowered only when the seconds are zero and the minute is above
                    // zero. The hour is never adjusted, so minute 0 stays 00.
                    if (iMin > 0)
                    {
                        iMin--;
                    }
                    // Zero seconds always print as 00.
                    strSec = "0" + vSecTemp.ToString();
                }
                // Padding is applied to the possibly lowered minute, so minute 10 with zero
                // seconds prints as 09.
                if (iMin < 10)
                { strMin = "0" + iMin.ToString(); }
                else { strMin = iMin.ToString(); }
                if (iHr < 10)
                { strHr = "0" + iHr.ToString(); }
                else { strHr = iHr.ToString(); }
                if (iDay < 10)
                { strDay = "0" + iDay.ToString(); }
                else { strDay = iDay.ToString(); }
                if (iMonth < 10)
                { strMonth = "0" + iMonth.ToString(); }
                else { strMonth = iMonth.ToString(); }

                StringBuilder sb = new StringBuilder(100);
                // The year is written without padding, so year 7 gives 7, while month 3 gives 03.
                sb.AppendFormat("{0}-{1}-{2} {3}:{4}:{5}", vTempYear, strMonth, strDay, strHr, strMin, strSec);
                vRetCreateTimeStr = sb.ToString();

            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "createDateTime", ex);
            }
            return vRetCreateTimeStr;
        }

        /// <summary>
        /// This method creates the MD5Hash of the input string and returns it as string
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public string createMD5Hash(string input)
        {
            // Returns the uppercase hexadecimal MD5 of the input's UTF-8 bytes, 32 characters
            // long. Null or empty input returns "", so the digest of empty text is never produced.
            // Exceptions are logged, and the characters appended so far are returned.
            StringBuilder sb = new StringBuilder();
            try
            {
                // Check for empty mail
                if (!(string.IsNullOrEmpty(input)))
                {
                    // Create an instance of MD5 object 
                    MD5 md5Hasher = MD5.Create();

                    // Convert Mail content stream to UTF-8 encoding
                    byte[] data = Encoding.UTF8.GetBytes(input);

                    // Compute the hash value from the source
                    byte[] hashValue = md5Hasher.ComputeHash(data);

                    // Store each byte of the hash value to a string builder
                    for (int i = 0; i < hashValue.Length; ++i)
                    {
                        // Convert each byte of hash to it's embedded hexcode string 
                        sb.Append(hashValue[i].ToString("X2"));
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "createMD5Hash", ex);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the uppercase hexadecimal SHA1 of the input's UTF-8 bytes, 40 characters long.
        /// Null or empty input returns "", and exceptions are logged.
        /// </summary>
        public string CreateSHA1Hash(string input)
        {
            StringBuilder sb = null;
            byte[] data = null;
            byte[] hashValue = null;
            sb = new StringBuilder();

            try
            {
                // Check for empty mail
                if (!(string.IsNullOrEmpty(input)))
                {
                    // Create an instance of SHA1 object 
                    SHA1 SHA1Hasher = SHA1.Create();

                    // Convert Mail content stream to UTF-8 encoding
                    data = Encoding.UTF8.GetBytes(input);

                    // Compute the hash value from the source
                    hashValue = SHA1Hasher.ComputeHash(data);

                    // Each of the 20 hash bytes becomes two uppercase hex digits; byte 10 becomes
                    // "0A".
                    for (int i = 0; i < hashValue.Length; ++i)
                    {
                        // Convert each byte of hash to it's embedded hexcode string 
                        sb.Append(hashValue[i].ToString("X2"));
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "CreateSHA1Hash", ex);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the uppercase hexadecimal SHA256 of the input's UTF-8 bytes, 64 characters long.
        /// Null or empty input returns "", and exceptions are logged.
        /// </summary>
        public string CreateSHA256Hash(string input)
        {
            StringBuilder sb = null;
            byte[] data = null;
            byte[] hashValue = null;
            sb = new StringBuilder();

            try
            {
                // Check for empty mail
                if (!(string.IsNullOrEmpty(input)))
                {
                    // Create an instance of SHA256 object 
                    SHA256 SHA256Hasher = SHA256.Create();

                    // Convert Mail content stream to UTF-8 encoding
                    data = Encoding.UTF8.GetBytes(input);

                    // Compute the hash value from the source
                    hashValue = SHA256Hasher.ComputeHash(data);

                    // Each of the 32 hash bytes becomes two uppercase hex digits, giving 64
                    // characters.
                    for (int i = 0; i < hashValue.Length; ++i)
                    {
                        // Convert each byte of hash to it's embedded hexcode string 
                        sb.Append(hashValue[i].ToString("X2"));
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "CreateSHA256Hash", ex);
            }
            return sb.ToString();
        }
        
        /// <summary>
        /// This method concatenates the date elements to make a single date and time string.
        /// </summary>
        /// <param name="p_iDay"></param>
        /// <param name="p_iMonth"></param>
        /// <param name="p_iSec"></param>
        /// <param name="p_iMin"></param>
        /// <param name="p_iHr"></param>
        /// <param name="p_iYear"></param>
        /// <returns></returns>
        private string ANSIDateFormat(int p_iYear, int p_iMonth, int p_iDay, int p_iHr, int p_iMin, int p_iSec, bool OnlyDate)
        {
            // Takes its parts in year, month, day, hour, minute, second order, unlike
            // createDateTime's day-first order. It pads every part after the year to two digits
            // and leaves the year unpadded. There is no minute adjustment for zero seconds.
            // OnlyDate true drops the time part, but every call in this class passes false.
            int iDay = 0; int iMonth = 0; int iSec = 0; int iMin = 0; int iHr = 0;

            string strSec = null; string strMin = null; string strHr = null; string strDay = null; string strMonth = null;

            string vRetCreateTimeStr = null;
            try
            {
                iMonth = p_iMonth;
                iDay = p_iDay;
                iHr = p_iHr;
                iMin = p_iMin;
                iSec = p_iSec;
                string iTempYear = p_iYear.ToString();

                if (iMonth < 10)
                { strMonth = "0" + iMonth.ToString(); }
                else { strMonth = iMonth.ToString(); }
                if (iDay < 10)
                {strDay = "0" + iDay.ToString();}
                else{strDay = iDay.ToString();}
                if (iHr < 10)
                {strHr = "0" + iHr.ToString();}
                else{strHr = iHr.ToString();}
                if (iMin < 10)
                {strMin = "0" + iMin.ToString();}
                else{strMin = iMin.ToString();}
                // Zero seconds print as 00 here, with the minute left as given.
                if (iSec < 10)
                {strSec = "0" + iSec.ToString();}
                else{strSec = iSec.ToString();}

                StringBuilder sb = new StringBuilder(100);
                // With OnlyDate true, only year-month-day is written.
                if (OnlyDate)
                    sb.AppendFormat("{0}-{1}-{2}", iTempYear, strMonth, strDay);
                else
                    sb.AppendFormat("{0}-{1}-{2} {3}:{4}:{5}", iTempYear, strMonth, strDay, strHr, strMin, strSec);
                vRetCreateTimeStr = sb.ToString();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("HashCodeCalculator", "ANSIDateFormat", ex);
            }
            return vRetCreateTimeStr;
        }
    }
}
