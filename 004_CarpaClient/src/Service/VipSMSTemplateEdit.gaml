<Form>
  <TextEdit Name="txttempCode" />
  <TextEdit Name="txttempName" />
  <DropDownEdit Name="ddlTempType" />
  <XWSelectorEdit Name="txtVipCard" />
  <MemoEdit Name="txtTempContent" />
  <MemoEdit Name="comment" />
  <Button Name="btnOk" Text="doOk" />
  <Button Name="__button1" Text="doQueryParameter" />
</Form>
