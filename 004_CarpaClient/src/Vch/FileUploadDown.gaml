<Form>
  <Label Name="lblTitle" />
  <VPanel Name="UpPanel" />
  <FileUpload Name="fileUpload" />
  <MemoEdit Name="annexcomment" />
  <FileEdit Name="fileUpEdit" />
  <Button Name="btnUpOk" Text="DoUpClick" />
  <Button Name="btnDown" Text="doDown" />
  <VPanel Name="vpAttach" />
  <VPanel Name="VpanelAttach" />
  <XWGrid Name="gridAttachFiles">
    <RowDeleteColumn Name="__卍gridAttachFiles卍rowDeleteColumn1" />
  </XWGrid>
</Form>
