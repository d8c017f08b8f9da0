<Form>
  <MemoEdit Name="auditexplain" />
  <Button Name="btnOk" Text="审核完毕后" />
</Form>
