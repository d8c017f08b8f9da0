<Form>
  <ListBox Name="catalogChildList" />
  <Button Name="btnUp" Text="DoBtnUpClick" />
  <Button Name="btnDown" Text="DoBtnDownClick" />
  <Button Name="btnOk" Text="DoBtnOkClick" />
  <CloseButton Name="btnClose" />
</Form>
