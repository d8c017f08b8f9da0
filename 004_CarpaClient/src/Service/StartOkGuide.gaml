<Form>
  <PageControl Name="pcMain" />
  <Button Name="btnPrev" Text='处理 “上一步" 的单击事件' />
  <Button Name="btnNext" Text="处理 “下一步" />
</Form>
