<Form>
  <HiddenField Name="sznewnumber" />
  <HiddenField Name="szmode" DataField="szmode" />
  <HiddenField Name="szusercode" />
  <HiddenField Name="right" />
  <HiddenField Name="id" />
  <TextEdit Name="edUserCode" />
  <TextEdit Name="edFullName" />
  <NumberEdit Name="saleprice" />
  <MemoEdit Name="edComment" />
  <Image Name="img" />
  <Button Name="btnOk" Text="doOk" />
  <Button Name="btnModify" Text="doModify" />
  <Button Name="btnDel" Text="doDel" />
  <Button Name="btnUpImg" Text="上传图片" />
  <Button Name="btnDelImg" Text="doDelImg" />
</Form>
