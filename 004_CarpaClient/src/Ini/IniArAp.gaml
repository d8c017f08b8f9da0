<Form>
  <HPanel Name="BranchGroup" />
  <Button Name="__button1" Text="加载" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnEdit" Text="doEdit" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
</Form>
